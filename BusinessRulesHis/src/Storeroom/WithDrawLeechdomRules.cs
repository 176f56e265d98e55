/*
 * Business rules for drug return slips: creating, editing and deleting them, auditing them so that
 * stock moves between stores, and many lookups and reports. Each public method except HBLeechdom
 * gets its own connection from DataAccessFactory, opens it, hands the work to a DAO or proxy, and
 * closes it in finally. Any exception is rethrown as a LogonException that reuses the original
 * message and keeps the original as the inner exception. Methods that write also wrap the work in
 * a SingleTransaction, which commits on success and rolls back in the catch. Slip DataSets carry
 * the header in the first row of Tables[0] and the item lines in Tables[1].
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.Framework.Common;
using EntityDAO.His.Common;
using EntityDAO.His.Storeroom;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Storeroom
{
    /// <summary>
    /// WithDrawLeechdomRules 的摘要说明。
    /// </summary>
    public class WithDrawLeechdomRules
    {
        /// <summary>
        /// The class has no fields, so one instance can serve any number of calls; every method
        /// opens and closes its own connection.
        /// </summary>
        public WithDrawLeechdomRules()
        {

        }
        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="withDrawLeechdom">序时表数据集</param>
        public void InsertWithDrawLeechdom(DataSet withDrawLeechdom)
        {
            // The connection and transaction are opened first so that the slip-number lookup and
            // the insert both run on the same connection, inside one transaction.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
            string strValue = "";
            try
            {
                // The number is built from the header row's DEPARTMENTID, so Tables[0] must hold
                // at least one row. An ID longer than five characters makes GetMaxOperationNo
                // throw, which ends in the rollback below.
                strValue = GetMaxOperationNo(dataAccess, withDrawLeechdom.Tables[0].Rows[0]["DEPARTMENTID"].ToString());
                // The generated number is written into WITHDRAWNO before insertEntity so that the
                // inserted header carries it. The caller's DataSet is changed in place and still
                // holds the number after the call returns.
                withDrawLeechdom.Tables[0].Rows[0]["WITHDRAWNO"] = strValue;

                WithDrawLeechdomDAO withDrawLeechdomDAO = new WithDrawLeechdomDAO(dataAccess);
                withDrawLeechdomDAO.insertEntity(withDrawLeechdom);
                // Commit happens only after both the numbering and the insert succeed; a failure
                // in either goes to the catch instead.
                trans.Commit();
            }
            catch (Exception e)
            {
                // Rollback runs before the rethrow, so callers get a LogonException for every
                // failure here, including the department-length check.
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="withDrawLeechdom">序时表数据集</param>
        public void UpdateWithDrawLeechdom(DataSet withDrawLeechdom)
        {

            // Before any database work, the item lines in Tables[1] are renumbered in
            // SmallWithdrawNo as a 1-based sequence over the rows still present. Example: rows A,
            // B (deleted) and C end up as A=1 and C=2, and B is left untouched.
            int i = 1;
            foreach (DataRow materialMoveItemRow in withDrawLeechdom.Tables[1].Rows)
            {
                // Deleted rows are skipped because ADO.NET throws when a field is written on a row
                // in the Deleted state; skipping them also keeps the numbering free of gaps.
                if (materialMoveItemRow.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                materialMoveItemRow["SmallWithdrawNo"] = i;
                i++;
            }

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();

            try
            {


                WithDrawLeechdomDAO withDrawLeechdomDAO = new WithDrawLeechdomDAO(dataAccess);

                // The audit mark is read by the header's WITHDRAWNO through the same transaction.
                // Only the exact string "1" blocks the update; any other value, including an empty
                // one, lets it go ahead.
                string auditStateMark = withDrawLeechdomDAO.FindAuditStateMark(withDrawLeechdom.Tables[0].Rows[0]["WITHDRAWNO"].ToString());

                if (auditStateMark == "1")
                {
                    // This exception is thrown inside the try, so the catch below rolls back and
                    // wraps it again in a new LogonException with the same message.
                    throw new LogonException("该退货单已审核,不能修改!");
                }

                // The update runs only after the audit check has passed, and it commits in the
                // same transaction as that check.
                withDrawLeechdomDAO.updateEntity(withDrawLeechdom);
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }

        }
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="withDrawLeechdom">序时表数据集</param>
        public void DeleteWithDrawLeechdom(DataSet withDrawLeechdom)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
            try
            {
                WithDrawLeechdomDAO withDrawLeechdomDAO = new WithDrawLeechdomDAO(dataAccess);
                // Delete uses the same audit check as update: when the mark is "1", deleteEntity
                // is never reached and nothing is removed. Item lines are not renumbered here.
                string auditStateMark = withDrawLeechdomDAO.FindAuditStateMark(withDrawLeechdom.Tables[0].Rows[0]["WITHDRAWNO"].ToString());
                if (auditStateMark == "1")
                {
                    throw new LogonException("该退货单已审核,不能删除!");
                }
                withDrawLeechdomDAO.deleteEntity(withDrawLeechdom);
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }



        /// <summary>
        /// 诊疗项目查询(模糊)
        /// </summary>
        /// <param name="strValue">输入的片段</param>
        /// <returns>查询结果</returns>
        public DataSet FindbyCustom_MedicStorage(string strValue, string ykID)
        {
            // The read-only lookups from here on open a connection without a transaction. Open
            // sits before the try, so a failure to open escapes without the LogonException
            // wrapping. The DataSet from MedicStorageDAO.FindbyCustom is returned unchanged.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                MedicStorageDAO medicStorageDAO = new MedicStorageDAO(dataAccess);
                return medicStorageDAO.FindbyCustom(strValue, ykID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 查询制剂室调价数据(模糊)  指定状态SendState:0
        /// </summary>
        /// <param name="strValue"></param>
        /// <param name="ykID"></param>
        /// <returns></returns>
        public DataSet FindAdjustPricebyCustom_MedicStorage(string strValue, string ykID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            // The empty MedicStorageData is only a starting value. It is replaced by the DAO
            // result cast to MedicStorageData, and a result of any other type makes the cast
            // throw, which is wrapped like any other error.
            EntityData.His.Storeroom.MedicStorageData medicStorageData = new EntityData.His.Storeroom.MedicStorageData();
            try
            {
                WithDrawLeechdomDAO withDrawLeechdomDAO = new WithDrawLeechdomDAO(dataAccess);
                medicStorageData = (EntityData.His.Storeroom.MedicStorageData)withDrawLeechdomDAO.FindAdjustPricebyCustom_MedicStorage(strValue, ykID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
            // The return comes after finally, so the connection is already closed when the caller
            // gets the data.
            return medicStorageData;
        }
        /// <summary>
        /// 药品药房库存表模糊查询
        /// </summary>
        /// <param name="strValue"></param>
        /// <param name="ykID"></param>
        /// <returns></returns>
        public DataSet FindbyCustom_ListDrugStorage(string strValue, string ykID)
        {
            // The same pattern, run against ListDrugStorageDAO.FindByCustom. Returning from inside
            // try still lets finally close the connection afterward.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ListDrugStorageDAO listDrugStorageDAO = new ListDrugStorageDAO(dataAccess);
                return listDrugStorageDAO.FindByCustom(strValue, ykID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }

        }



        /// <summary>
        /// A fuzzy search through OfficeDrugStorageProxy, keyed by the office ID ksID rather than
        /// ykID; otherwise it follows the same open, delegate, close and rewrap flow.
        /// </summary>
        public DataSet FindByCuston_OfficeStorage(string strValue, string ksID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OfficeDrugStorageProxy officeDrugStorageProxy = new OfficeDrugStorageProxy(dataAccess);
                return officeDrugStorageProxy.FindByCustom(strValue, ksID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }


        /// <summary>
        /// 诊疗项目查询(模糊)
        /// </summary>
        /// <param name="strValue">输入的片段</param>
        /// <returns>查询结果</returns>
        public DataSet FindbyCustom_TwoStorage(string strValue, string ykID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                TwoStorageDAO twoStorageDAO = new TwoStorageDAO(dataAccess);
                // The same lookup pattern, aimed at the secondary-store table through
                // TwoStorageDAO.FindbyCustom.
                return twoStorageDAO.FindbyCustom(strValue, ykID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }


        /// <summary>
        /// 查询所有未审核数据
        /// </summary>
        /// <returns></returns>
        public DataSet FindNotAuditing()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            EntityData.His.Storeroom.WithDrawLeechdomData withDrawLeechdomData = new EntityData.His.Storeroom.WithDrawLeechdomData();
            EntityData.His.Storeroom.WithDrawLeechdomData withdrawbyOutStore = new EntityData.His.Storeroom.WithDrawLeechdomData();
            try
            {
                // Two DAO queries are merged into one result. FindNotAuditing gives the base set,
                // and the rows of FindNotAuditingOut's first table are appended to the base set's
                // first table.
                WithDrawLeechdomDAO withDrawLeechdomDAO = new WithDrawLeechdomDAO(dataAccess);
                withDrawLeechdomData = (EntityData.His.Storeroom.WithDrawLeechdomData)withDrawLeechdomDAO.FindNotAuditing();
                withdrawbyOutStore = (EntityData.His.Storeroom.WithDrawLeechdomData)withDrawLeechdomDAO.FindNotAuditingOut();
                DataRow tempRow;
                foreach (DataRow dataRow in withdrawbyOutStore.Tables[0].Rows)
                {
                    tempRow = withDrawLeechdomData.Tables[0].NewRow();
                    tempRow = dataRow;
                    // ImportRow copies values for columns whose names match the target table and
                    // keeps the row state, so the appended rows come after the base rows. Tables
                    // of the second set beyond the first one are not merged.
                    withDrawLeechdomData.Tables[0].ImportRow(tempRow);
                }
                // Any tables of the base set other than the first come back exactly as the DAO
                // returned them.
                return withDrawLeechdomData;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }

        }
        /// <summary>
        /// 查询某条退药数据
        /// </summary>
        /// <param name="WithdrawNo"></param>
        /// <returns></returns>
        public DataSet FindNotAuditing(string WithdrawNo)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            EntityData.His.Storeroom.WithDrawLeechdomData withDrawLeechdomData = new EntityData.His.Storeroom.WithDrawLeechdomData();
            try
            {
                WithDrawLeechdomDAO withDrawLeechdomDAO = new WithDrawLeechdomDAO(dataAccess);
                // A single slip is looked up by WithdrawNo through the DAO overload.
                // WithDrawLeechdomAuditing calls the same DAO method to find out whether the slip
                // is still there before it moves stock.
                withDrawLeechdomData = (EntityData.His.Storeroom.WithDrawLeechdomData)withDrawLeechdomDAO.FindNotAuditing(WithdrawNo);
                return withDrawLeechdomData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }

        }
        /// <summary>
        /// 退货操作校验
        /// </summary>
        /// <param name="WithDrawData">退货单数据集</param>
        /// <returns>-1:发生错误   1:退药单不存在</returns>
        public int WithDrawLeechdomAuditing(DataSet WithDrawData)
        {
            // The whole audit of a slip runs in one transaction: the existence check, the
            // in-transit update, the stock changes chosen by WITHDRAWMODE, and then the DAO's own
            // audit step. An exception at any point rolls all of these back together.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();

            // The value -1 is only a starting value. The method returns either 1 when the slip is
            // not found, or whatever the DAO audit step returns.
            int strState = -1;
            try
            {

                WithDrawLeechdomDAO withDrawLeechdomDAO = new WithDrawLeechdomDAO(dataAccess);
                //*****************************此段代码的功能是防止重复退药 ************************//
                DataSet dataSet = withDrawLeechdomDAO.FindNotAuditing(WithDrawData.Tables[0].Rows[0]["WITHDRAWNO"].ToString());
                // When the lookup finds no slip, the method returns 1 before any stock is touched,
                // and the finally block still closes the connection.
                if (dataSet.Tables[0].Rows.Count == 0)
                {
                    //如果这条数据已不存在查询结果为0，从而返回1
                    return 1;
                }

                //更新在库数据
                withDrawLeechdomDAO.UpdataStorageMidst(WithDrawData);
                // Both values come from the header row: the mode decides which stock tables
                // change, and WITHDRAWUNITID names the returning unit, which is looked up in the
                // pharmacy branch.
                string withdrawMode = WithDrawData.Tables[0].Rows[0]["WITHDRAWMODE"].ToString();
                string departmentID = WithDrawData.Tables[0].Rows[0]["WITHDRAWUNITID"].ToString();

                //更新库存数据
                switch (withdrawMode)
                {
                    // The sign passed to CreateMedicStorData picks the direction of the change.
                    // This mode only lowers storehouse stock, and it uses UpdateMedicStorage.
                    case "库房退货":
                        //（药库）删数量
                        withDrawLeechdomDAO.UpdateMedicStorage(withDrawLeechdomDAO.CreateMedicStorData(WithDrawData, -1));
                        break;
                    // A secondary-store return moves stock in both directions from the same slip:
                    // +1 into the storehouse and -1 out of the secondary store.
                    case "二级库退货":
                        //（药库）加数量
                        withDrawLeechdomDAO.UpdateMedicStorage(withDrawLeechdomDAO.CreateMedicStorData(WithDrawData, 1));
                        //（二级库）删数量
                        withDrawLeechdomDAO.UpdateTwoStorage(withDrawLeechdomDAO.CreateTwoStorData(WithDrawData, -1));
                        break;
                    // Pharmacy and department returns share one branch. Where the stock goes is
                    // decided by the returning unit's office type, not by the mode string.
                    case "药房退货":
                    case "科室退货":

                        //判断是科室还是药房退货，如果是药房退货的话则需要更新药房药品库存表
                        OfficeDAO officeDAO = new OfficeDAO(dataAccess);
                        // The office is looked up by WITHDRAWUNITID. If no office row comes back,
                        // Rows[0] throws and the whole audit rolls back.
                        EntityData.His.Common.OfficeData officeData = (EntityData.His.Common.OfficeData)officeDAO.FindByPrimaryKey(departmentID);

                        string officeTypeFlag = officeData.Tables[0].Rows[0]["OFFICETYPE"].ToString();
                        // A "药库" office gets its stock raised through
                        // MedicStorageDAO.AddOrMinusStoreroomStorage, not through
                        // UpdateMedicStorage as in the branches above. Any office type other than
                        // the two tested here raises no store's stock, yet the pharmacy deduction
                        // below still runs.
                        if (officeTypeFlag == "药库")
                        {
                            //（药库）加数量
                            MedicStorageDAO medicStorageDAO = new MedicStorageDAO(dataAccess);
                            medicStorageDAO.AddOrMinusStoreroomStorage(withDrawLeechdomDAO.CreateMedicStorData(WithDrawData, 1));
                        }
                        //（二级库库）加数量
                        else if (officeTypeFlag == "二级库")
                        {
                            withDrawLeechdomDAO.UpdateTwoStorage(withDrawLeechdomDAO.CreateTwoStorData(WithDrawData, 1));
                        }
                        //（药房）删数量
                        withDrawLeechdomDAO.UpdateListDrugStorage(withDrawLeechdomDAO.CreateListDrugStorData(WithDrawData, -1));

                        // The two department IDs are read again from the header, to be passed with
                        // each merged drug line to the count-storage update.
                        string DEPARTMENTID = WithDrawData.Tables[0].Rows[0]["DEPARTMENTID"].ToString();
                        string WITHDRAWUNITID = WithDrawData.Tables[0].Rows[0]["WITHDRAWUNITID"].ToString();
                        // HBLeechdom merges slip lines that share a drug number and all three
                        // prices, so each distinct drug-and-price combination gets one update
                        // carrying the summed amount.
                        DataSet dataset3 = HBLeechdom(WithDrawData);
                        foreach (DataRow dataRow in dataset3.Tables[0].Rows)
                        {
                            //（科室）加库存数量
                            withDrawLeechdomDAO.UpdateCountDrugStorage(withDrawLeechdomDAO.CreateCountDrugStorData(DEPARTMENTID, WITHDRAWUNITID, dataRow, -1));
                        }
                        // A mode that matches none of the cases skips every stock update but still
                        // reaches the DAO audit step below.
                        break;
                }

                //退药操作一系列校验有无问题
                strState = withDrawLeechdomDAO.WithDrawLeechdomAuditing(WithDrawData);


                // The commit happens only after the DAO audit step has returned, and its result is
                // handed back unchanged.
                trans.Commit();
                return strState;
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 两科室间总储数量合并处理
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public DataSet HBLeechdom(DataSet ds)
        {
            // Builds a new DataSet with one five-column table and touches no database. Each input
            // row in Tables[1] needs a non-null amount and non-null prices, because
            // Convert.ToDecimal throws on DBNull.
            DataSet dataset = new DataSet();
            DataTable dt = new DataTable();
            dt.Columns.Add("LEECHDOMNO", typeof(string));
            dt.Columns.Add("WITHDRAWAMOUNT", typeof(decimal));
            dt.Columns.Add("BUYPRICE", typeof(decimal));
            dt.Columns.Add("RETAILPRICE", typeof(decimal));
            dt.Columns.Add("WHOLESALEPRICE", typeof(decimal));
            bool isHB;
            //得到药库退货表DataTable
            foreach (DataRow rows in ds.Tables[1].Rows)
            {
                isHB = false;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // A line merges into an existing row only when the trimmed LEECHDOMNO matches
                    // and BUYPRICE, WHOLESALEPRICE and RETAILPRICE are equal as decimals. Example:
                    // lines (A, 10 at buy 2.5), (A, 5 at buy 2.5) and (A, 3 at buy 3.0), with
                    // their other prices equal, give two rows: A 15 at 2.5 and A 3 at 3.0.
                    if ((dt.Rows[i]["LEECHDOMNO"].ToString().Trim() == rows["LEECHDOMNO"].ToString().Trim())
                        && (Convert.ToDecimal(dt.Rows[i]["BUYPRICE"]) == Convert.ToDecimal(rows["BUYPRICE"])) &&
                        (Convert.ToDecimal(dt.Rows[i]["WHOLESALEPRICE"]) == Convert.ToDecimal(rows["WHOLESALEPRICE"])) &&
                        (Convert.ToDecimal(dt.Rows[i]["RETAILPRICE"]) == Convert.ToDecimal(rows["RETAILPRICE"])))
                    {
                        dt.Rows[i].BeginEdit();
                        dt.Rows[i]["WITHDRAWAMOUNT"] = Convert.ToDecimal(dt.Rows[i]["WITHDRAWAMOUNT"])
                                                      + Convert.ToDecimal(rows["WITHDRAWAMOUNT"]);
                        dt.Rows[i].EndEdit();
                        // A row is added only when nothing matches, so the table never holds two
                        // rows with the same key. Each input amount is therefore added at most
                        // once.
                        isHB = true;
                    }
                    else
                    {
                        continue;
                    }

                }
                if (isHB)
                {
                    // AcceptChanges sets every row of the result table to Unchanged after each
                    // input line is handled.
                    dt.AcceptChanges();
                }
                else
                {
                    DataRow dr = dt.NewRow();
                    // A new row keeps the untrimmed LEECHDOMNO of the first line in its group;
                    // later lines match it only because both sides are trimmed before comparing.
                    dr["LEECHDOMNO"] = rows["LEECHDOMNO"];
                    dr["WITHDRAWAMOUNT"] = rows["WITHDRAWAMOUNT"];
                    dr["BUYPRICE"] = rows["BUYPRICE"];
                    dr["RETAILPRICE"] = rows["RETAILPRICE"];
                    dr["WHOLESALEPRICE"] = rows["WHOLESALEPRICE"];
                    dt.Rows.Add(dr);
                    dt.AcceptChanges();
                }







            }
            dataset.Tables.Add(dt);
            return dataset;
        }

        /// <summary>
        /// 根据主键查询
        /// </summary>
        /// <param name="strKeyValue">主键</param>
        /// <returns>查询结果</returns>
        public DataSet FindByPrimaryKey(string strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DataSet ds = null;
                WithDrawLeechdomDAO withDrawLeechdomDAO = new WithDrawLeechdomDAO(dataAccess);
                // Header and items are fetched by key, then each item row in Tables[1] gets its
                // WITHDRAWAMOUNTSHOW display column filled from CHANGERATIO and WITHDRAWAMOUNT
                // through UnitToPack.GetPackAmount.
                ds = withDrawLeechdomDAO.FindByPrimaryKey(strKeyValue);

                //数量显示处理
                UnitToPack convert = new UnitToPack();
                foreach (DataRow item in ds.Tables[1].Rows)
                {
                    item.BeginEdit();
                    // Convert.ToInt32 rounds decimal values to the nearest integer with ties going
                    // to even, so fractional amounts are rounded before GetPackAmount sees them. A
                    // null in either column throws and reaches the caller as a LogonException.
                    item["WITHDRAWAMOUNTSHOW"] = convert.GetPackAmount(Convert.ToInt32(item["CHANGERATIO"]), Convert.ToInt32(item["WITHDRAWAMOUNT"]));
                    item.EndEdit();
                }
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 得到新的退货单号
        /// </summary>
        /// <returns>新的退货单号</returns>
        public DataSet FindWithDrawLeechdomNo(string officeID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {

                WithDrawLeechdomDAO withDrawLeechdomDAO = new WithDrawLeechdomDAO(dataAccess);
                // The next slip number for officeID comes from the DAO. InsertWithDrawLeechdom
                // does not call this method; it builds its number through GetMaxOperationNo.
                return withDrawLeechdomDAO.FindWithDrawLeechdomNo(officeID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 得到退货单号
        /// </summary>
        /// <returns>退货单号</returns>
        private string GetMaxOperationNo(IDataAccess data, string storeroomID)
        {
            string strValue = "";
            string strMaxNo = "";
            // A storeroom ID longer than five characters is rejected with a plain Exception before
            // any counter lookup; the calling insert wraps that exception.
            if (storeroomID.Length > 5)
            {
                throw new Exception("退货部门编号不能大于5位!");
            }
            strValue = "TH" + storeroomID;
            // The counter is looked up with the unpadded prefix, "TH" plus the raw ID, while the
            // returned number uses the ID padded to four digits. So "TH12" is looked up, but the
            // slip number starts with "TH0012".
            strMaxNo = OperationNo.GetMaxOperationNo(data, strValue);
            //根据库房要组合单据头
            storeroomID = storeroomID.PadLeft(4, '0');

            strValue = "TH" + storeroomID;
            // The counter is padded so the whole number is 11 characters long. Example: ID "12"
            // and counter "7" give the prefix "TH0012" (6 characters), the counter padded to 5 as
            // "00007", and the result "TH001200007". A five-character ID leaves 4 characters for
            // the counter, and PadLeft never truncates a longer counter.
            strMaxNo = strMaxNo.PadLeft(11 - strValue.Length, '0');
            strValue += strMaxNo;
            return strValue;
        }




        /// <summary>
        /// 审核后更改退货申请表状态
        /// </summary>
        /// <returns></returns>
        public void UpdateWithdrawSumMark(string storeroomId, string stockUnitID, string withdrawMode)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {

                WithDrawLeechdomDAO withDrawLeechdomDAO = new WithDrawLeechdomDAO(dataAccess);
                // No SingleTransaction is used here, so the DAO's status update runs on a plain
                // open connection with the three values passed through unchanged.
                withDrawLeechdomDAO.UpdateWithdrawSumMark(storeroomId, stockUnitID, withdrawMode);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }






        /// <summary>
        /// 科室退药单已经审核的数据
        /// </summary>
        /// <returns></returns>
        public DataSet FindAuditWithDrawInfo()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                WithDrawLeechdomDAO withDrawLeechdomDAO = new WithDrawLeechdomDAO(dataAccess);
                // Audited department slips come straight from the DAO; no rows are merged or
                // converted.
                return withDrawLeechdomDAO.FindAuditWithDrawInfo();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }



        /// <summary>
        /// 科室退药单据
        /// </summary>
        /// <returns></returns>
        public DataSet FindWithDrawInfo()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                WithDrawLeechdomDAO withDrawLeechdomDAO = new WithDrawLeechdomDAO(dataAccess);
                // The overload without parameters returns the DAO's slip list as it is.
                return withDrawLeechdomDAO.FindWithDrawInfo();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }




        }

        /// <summary>
        /// An office-filtered overload that passes officeId to the matching DAO method, with the
        /// same open, close and rewrap flow.
        /// </summary>
        public DataSet FindWithDrawInfo(string officeId)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                WithDrawLeechdomDAO withDrawLeechdomDAO = new WithDrawLeechdomDAO(dataAccess);
                return withDrawLeechdomDAO.FindWithDrawInfo(officeId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 科室退药台帐
        /// </summary>
        /// <param name="StoreRoomID">科室</param>
        /// <param name="StartTime">启始时间</param>
        /// <param name="EndTime">终止时间</param>
        /// <param name="Mode">初始为false</param>
        /// <returns></returns>
        public DataSet GetWithDrawStoreRoomDataGather(string StoreRoomID, DateTime StartTime, DateTime EndTime, bool Mode, bool MaterialFlag)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                // Open is inside the try in this method, so a failure to open is also wrapped as
                // LogonException, and finally still calls Close. Mode and MaterialFlag pass
                // through unchanged.
                dataAccess.Open();
                WithDrawLeechdomDAO withDrawLeechdomDAO = new WithDrawLeechdomDAO(dataAccess);
                return withDrawLeechdomDAO.GetWithDrawStoreRoomDataGather(StoreRoomID, StartTime, EndTime, Mode, MaterialFlag);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// The same report with no storeroom filter, calling the DAO overload that takes only the
        /// time range and the two flags.
        /// </summary>
        public DataSet GetWithDrawStoreRoomDataGather(DateTime StartTime, DateTime EndTime, bool Mode, bool MaterialFlag)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                dataAccess.Open();
                WithDrawLeechdomDAO withDrawLeechdomDAO = new WithDrawLeechdomDAO(dataAccess);
                return withDrawLeechdomDAO.GetWithDrawStoreRoomDataGather(StartTime, EndTime, Mode, MaterialFlag);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// A drug summary for one storeroom over a time range; the storeroom, range and Mode go to
        /// the DAO unchanged.
        /// </summary>
        public DataSet GetLeechdomGather(string StoreRoomID, DateTime StartTime, DateTime EndTime, bool Mode)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                dataAccess.Open();
                WithDrawLeechdomDAO withDrawLeechdomDAO = new WithDrawLeechdomDAO(dataAccess);
                return withDrawLeechdomDAO.GetLeechdomGather(StoreRoomID, StartTime, EndTime, Mode);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }




        /// <summary>
        /// 药库退货查询
        /// </summary>
        /// <param name="storeroomId"></param>
        /// <param name="leechdomNo"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        public DataSet FindWithdrawInfo(string storeroomId, string leechdomNo, string startTime, string endTime)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                dataAccess.Open();
                WithDrawLeechdomDAO withDrawLeechdomDAO = new WithDrawLeechdomDAO(dataAccess);
                // Times are passed as strings, not DateTime, so any parsing or formatting is left
                // to the DAO.
                return withDrawLeechdomDAO.FindWithdrawInfo(storeroomId, leechdomNo, startTime, endTime);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 药房退药汇总表
        /// </summary>
        /// <param name="storeroomId"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindPharmacyReturnLeeMoneySum(string storeroomId, string startTime, string endTime)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                dataAccess.Open();
                WithDrawLeechdomDAO withDrawLeechdomDAO = new WithDrawLeechdomDAO(dataAccess);
                // The pharmacy return-amount summary passes the storeroom and the string time
                // bounds straight to the DAO.
                return withDrawLeechdomDAO.FindPharmacyReturnLeeMoneySum(storeroomId, startTime, endTime);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 药房退药查询
        /// </summary>
        /// <param name="pharmacyId"></param>
        /// <param name="leechdomNo"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindPharmacyWithdrawInfo(string pharmacyId, string leechdomNo, string startTime, string endTime)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                dataAccess.Open();
                WithDrawLeechdomDAO withDrawLeechdomDAO = new WithDrawLeechdomDAO(dataAccess);
                // Pharmacy return lookup by pharmacy, drug number and string times; this method
                // does no filtering of its own.
                return withDrawLeechdomDAO.FindPharmacyWithdrawInfo(pharmacyId, leechdomNo, startTime, endTime);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// Looks up slips by returning unit; officeType goes to the DAO unchanged, and Open sits
        /// inside the try.
        /// </summary>
        public DataSet FindWithDrawInfoByWithdrawUnitID(string officeId, string officeType)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                dataAccess.Open();
                WithDrawLeechdomDAO withDrawLeechdomDAO = new WithDrawLeechdomDAO(dataAccess);
                return withDrawLeechdomDAO.FindWithDrawInfoByWithdrawUnitID(officeId, officeType);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 退药
        /// 查询药物信息
        /// </summary>
        /// <param name="strValue"></param>
        /// <param name="ykID"></param>
        /// <param name="storeroomType"></param>
        /// <returns></returns>
        public DataSet FindAllLeechdomStorage(string strValue, string ykID, string storeroomType)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataSet ds = new DataSet();
            try
            {
                dataAccess.Open();
                // storeroomType picks the proxy: "药库" goes to MedicStorageProxy, "二级库" to
                // TwoStorageProxy, and "药房" and "科室" share ListDrugStorageProxy. Any other value,
                // null included, matches no case, so the empty DataSet created above is returned
                // instead of an error.
                switch (storeroomType)
                {
                    case "药库":
                        MedicStorageProxy medicStorageProxy = new MedicStorageProxy(dataAccess);
                        ds = medicStorageProxy.FindAllLeechdomStorage(strValue, ykID);
                        break;
                    case "二级库":
                        TwoStorageProxy twoStorageProxy = new TwoStorageProxy(dataAccess);
                        ds = twoStorageProxy.FindAllLeechdomStorage(strValue, ykID);
                        break;
                    case "药房":
                    case "科室":
                        ListDrugStorageProxy listDrugStorageProxy = new ListDrugStorageProxy(dataAccess);
                        ds = listDrugStorageProxy.FindAllLeechdomStorage(strValue, ykID);
                        break;
                }

                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }

        }

        /// <summary>
        /// 根据药品用途分类及时间段查询退药汇总信息
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="leechdomUse"></param>
        /// <returns></returns>
        public DataSet FindWithdrawDataByLeechdomUse(string startTime, string endTime, string leechdomUse)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                dataAccess.Open();
                WithDrawLeechdomDAO withDrawLeechdomDAO = new WithDrawLeechdomDAO(dataAccess);
                // The usage category and the string time range are passed through to the DAO
                // summary query.
                return withDrawLeechdomDAO.FindWithdrawDataByLeechdomUse(startTime, endTime, leechdomUse);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }

        }

        /// <summary>
        /// water退药单查询
        /// </summary>
        /// <param name="officeID"></param>
        /// <returns></returns>
        public DataSet FindWithDrawInfoByOfficeid(string officeID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                dataAccess.Open();
                WithDrawLeechdomDAO withDrawLeechdomDAO = new WithDrawLeechdomDAO(dataAccess);
                // A lookup of slips by office ID, delegated to the DAO.
                return withDrawLeechdomDAO.FindWithDrawInfoByOfficeid(officeID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }

        }

        /// <summary>
        /// An overload that filters by office and an integer state; the state's meaning is left to
        /// the DAO.
        /// </summary>
        public DataSet FindWithDrawInfo(string officeId, int state)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                dataAccess.Open();
                WithDrawLeechdomDAO withDrawLeechdomDAO = new WithDrawLeechdomDAO(dataAccess);
                return withDrawLeechdomDAO.FindWithDrawInfo(officeId, state);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 根据操作员查询批准单
        /// </summary>
        /// <param name="operatorID"></param>
        /// <returns></returns>
        public DataSet FindWithDrawInfoByOperatorAttachOffice(string operatorID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                dataAccess.Open();
                WithDrawLeechdomDAO withDrawLeechdomDAO = new WithDrawLeechdomDAO(dataAccess);
                // Approval slips for an operator are fetched by operatorID, with any mapping from
                // operator to office left to the DAO.
                return withDrawLeechdomDAO.FindWithDrawInfoByOperatorAttachOffice(operatorID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }

        }
        /// <summary>
        /// An operator-filtered overload of the audited-slip query. Open sits before the try again,
        /// so a failure to open escapes without wrapping.
        /// </summary>
        public DataSet FindAuditWithDrawInfo(string operatorID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                WithDrawLeechdomDAO withDrawLeechdomDAO = new WithDrawLeechdomDAO(dataAccess);
                return withDrawLeechdomDAO.FindAuditWithDrawInfo(operatorID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 根据条形码查询药物信息
        /// </summary>
        /// <param name="barcode"></param>
        /// <returns></returns>
        public DataSet GetWITHDRAWByBarCode(string barcode)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                WithDrawLeechdomDAO withDrawLeechdomDAO = new WithDrawLeechdomDAO(dataAccess);
                // A barcode lookup whose DataSet is returned unchanged from the DAO.
                return withDrawLeechdomDAO.GetWITHDRAWByBarCode(barcode);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
    }
}
