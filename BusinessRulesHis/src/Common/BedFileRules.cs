/*
 * Maintains a register of hospital beds together with the charge items attached to each bed, and
 * keeps each office's BEDAMOUNT count and inpatients' roll-fee rows in step with it. Each public
 * method gets a fresh IDataAccess from DataAccessFactory, opens it, builds the DAOs it needs over
 * that one connection, and closes it in a finally block. The methods that change several tables
 * run inside a SingleTransaction begun before the try, committed as the last step and rolled back
 * in the catch, which rethrows the error as a LogonException carrying the same message. Charge
 * items travel between caller and DAOs as ";"-terminated strings such as "5;7;", which the write
 * methods cut one entry at a time or compare against stored rows. The read methods are one-call
 * pass-throughs to BedFileDAO with the same open, wrap and close pattern.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityData.His.Common;
using EntityDAO.His.Common;
using EntityData.His.Inpatient;
using EntityDAO.His.Inpatient;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// Business Rules Class for Package [His.Common]
    /// </summary>
    public class BedFileRules
    {
        #region Construction
        /// <summary>
        /// Construction
        /// </summary>
        public BedFileRules() { }
        #endregion

        //新增床位名冊且新增該床位之其他收醫療費項目
        public void insertEntity(DataSet entityData)
        {
            // Gathers the new bed–charge-item rows for every added bed; nothing is written until
            // the single save after the loop.
            BedRollItemData rollBedRollItemData = new BedRollItemData();
            OfficeData rollOfficeData = new OfficeData();
            // Every DAO below is built over this one connection, so their writes all fall under
            // the transaction begun a few lines down.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            BedRollItemDAO DAOBedRollItem = new BedRollItemDAO(da);
            OfficeDAO DAOOffice = new OfficeDAO(da);
            SingleTransaction st = new SingleTransaction(da);
            // From here to the Commit, the bed file, office and roll-item writes succeed or are
            // undone together.
            st.Begin();
            try
            {
                string strTemp, str;
                ChargeItemDAO DAOChargeItem;
                string strChargeItemID;
                BedFileDAO DAOBedFile = new BedFileDAO(da);
                // Only rows in the Added state produce charge-item rows, but the whole set,
                // whatever its row states, is still handed to DAOBedFile.updateEntity afterwards.
                foreach (DataRow itemData in entityData.Tables[0].Rows)
                {
                    if (itemData.RowState == DataRowState.Added)
                    {
                        // RollItem must hold entries that each end in ";". For "A;B;" the first
                        // pass takes "A" and leaves "B;", the second takes "B" and leaves "",
                        // which ends the loop. An empty value adds nothing; a last entry without
                        // ";" makes IndexOf return -1, Substring throws, and the outer catch rolls
                        // everything back.
                        strTemp = itemData["RollItem"].ToString();
                        while (strTemp != "")
                        {
                            str = strTemp.Substring(0, strTemp.IndexOf(";"));
                            strTemp = strTemp.Substring(strTemp.IndexOf(";") + 1);
                            DAOChargeItem = new ChargeItemDAO(da);
                            // The entry text is turned into the charge item ID stored in
                            // CHARGEITEMID; a new ChargeItemDAO is made on each pass over the same
                            // connection.
                            strChargeItemID = DAOChargeItem.GetItemID(str);
                            DataRow insRow = rollBedRollItemData.Tables[0].NewRow();
                            insRow["BEDID"] = itemData["BEDID"];
                            insRow["OFFICEID"] = itemData["OFFICEID"];
                            insRow["CHARGEITEMID"] = strChargeItemID;

                            rollBedRollItemData.Tables[0].Rows.Add(insRow);
                        }
                    }
                }

                // The office comes from the first row of the table only, so BEDAMOUNT rises by one
                // per call, not per added row; an empty table makes Rows[0] throw and the call
                // rolls back.
                rollOfficeData = (OfficeData)DAOOffice.FindByOfficeID(entityData.Tables[0].Rows[0]["OfficeID"]);
                if (rollOfficeData.Tables[0].Rows.Count == 0)
                {
                    // After this rollback the LogonException is caught by the outer handler, which
                    // calls Rollback again and wraps it in a second LogonException.
                    st.Rollback();
                    throw new LogonException("科室表中没有该行！");
                }
                if (rollOfficeData.Tables[0].Rows.Count != 0)
                {
                    try
                    {
                        DataRow updRow = rollOfficeData.Tables[0].Rows[0];
                        updRow.BeginEdit();
                        // Only the in-memory office row changes here, e.g. 12 becomes 13; a DBNull
                        // BEDAMOUNT makes Convert.ToInt32 throw, which ends in a rollback. The row
                        // is saved below.
                        updRow["BEDAMOUNT"] = Convert.ToInt32(updRow["BEDAMOUNT"]) + 1;//表示病床数
                        updRow.EndEdit();
                    }
                    catch (Exception e)
                    {
                        throw new LogonException(e.Message, e);
                    }
                }
                // Bed rows, the office count and the roll items are saved in that order on one
                // connection; an error in any of them reaches the catch and undoes the other two.
                DAOBedFile.updateEntity(entityData);
                DAOOffice.updateEntity(rollOfficeData);
                DAOBedRollItem.updateEntity(rollBedRollItemData);

                st.Commit();
            }
            catch (Exception e)
            {
                st.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        //新增床位名冊且新增該床位之其他收醫療費項目(加入app報表虛設之itemid)
        public void insertEntity(DataSet entityData, string items)
        {
            // Same flow as the one-argument overload, except that the IDs come from the items
            // argument in order instead of from a lookup per entry.
            BedRollItemData rollBedRollItemData = new BedRollItemData();
            OfficeData rollOfficeData = new OfficeData();
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            BedRollItemDAO DAOBedRollItem = new BedRollItemDAO(da);
            OfficeDAO DAOOffice = new OfficeDAO(da);
            SingleTransaction st = new SingleTransaction(da);
            st.Begin();

            try
            {
                BedFileDAO DAOBedFile = new BedFileDAO(da);
                string strTemp, str, strItemID;
                foreach (DataRow itemData in entityData.Tables[0].Rows)
                {
                    if (itemData.RowState == DataRowState.Added)
                    {
                        strTemp = itemData["RollItem"].ToString();
                        while (strTemp != "")
                        {
                            // The entry text only advances the RollItem list; its value is not
                            // stored.
                            str = strTemp.Substring(0, strTemp.IndexOf(";"));
                            strTemp = strTemp.Substring(strTemp.IndexOf(";") + 1);//指向下一個收費項目
                            // Each RollItem entry consumes one entry of items, in order across all
                            // added rows. With RollItem "A;B;" and items "101;102;", the rows get
                            // CHARGEITEMID 101 and 102. If items runs out first, IndexOf returns
                            // -1, Substring throws and the whole call rolls back.
                            strItemID = items.Substring(0, items.IndexOf(";"));
                            // items is a local parameter, so shortening it here leaves the
                            // caller's string unchanged.
                            items = items.Substring(items.IndexOf(";") + 1);
                            DataRow insRow = rollBedRollItemData.Tables[0].NewRow();
                            insRow["BEDID"] = itemData["BEDID"];
                            insRow["OFFICEID"] = itemData["OFFICEID"];
                            insRow["CHARGEITEMID"] = strItemID;//表示收費項目ID

                            rollBedRollItemData.Tables[0].Rows.Add(insRow);
                        }
                    }
                }
                // As in the other insert, the office is taken from the first row and its BEDAMOUNT
                // goes up by exactly one per call.
                rollOfficeData = (OfficeData)DAOOffice.FindByOfficeID(entityData.Tables[0].Rows[0]["OfficeID"]);
                if (rollOfficeData.Tables[0].Rows.Count == 0)
                {
                    st.Rollback();
                    throw new LogonException("科室表中没有该行！");
                }
                if (rollOfficeData.Tables[0].Rows.Count != 0)
                {
                    try
                    {
                        DataRow updRow = rollOfficeData.Tables[0].Rows[0];
                        updRow.BeginEdit();
                        updRow["BEDAMOUNT"] = Convert.ToInt32(updRow["BEDAMOUNT"]) + 1;//表示病床数
                        updRow.EndEdit();
                    }
                    catch (Exception e)
                    {
                        throw new LogonException(e.Message, e);
                    }
                }
                DAOBedFile.updateEntity(entityData);
                DAOOffice.updateEntity(rollOfficeData);
                DAOBedRollItem.updateEntity(rollBedRollItemData);

                st.Commit();
            }
            catch (Exception e)
            {
                st.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        //修改床位名冊
        public void updateEntity(DataSet entityData)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            BedRollItemDAO DAOBedRollItem = new BedRollItemDAO(da);
            // Replaced by the stored items of each modified bed inside the loop.
            DataSet itemsDS = new DataSet();
 
            
            SingleTransaction st = new SingleTransaction(da);
            st.Begin();
            try
            {
                BedFileDAO DAOBedFile = new BedFileDAO(da);
                string strBedid;
                string strOfficeid;
                string strTemp, str;
                bool flag;
                DataRow insRow;
                foreach (DataRow itemData in entityData.Tables[0].Rows)
                {
                    // Only Modified rows have their charge items reconciled; every row is still
                    // passed to DAOBedFile.updateEntity after the loop.
                    if (itemData.RowState == DataRowState.Modified)
                    {
                        
                        strBedid = itemData["Bedid"].ToString();
                        strOfficeid = itemData["officeid"].ToString();
                        // Loads the charge-item rows currently stored for this office and bed,
                        // which the two passes below add to and delete from.
                        itemsDS = DAOBedRollItem.FindRollItemByOfficeBed(strOfficeid, strBedid);
                        // ROLLITEMID is a ";"-terminated list of IDs, cut with the same rule as in
                        // the insert methods: the last entry needs its ";".
                        strTemp = itemData["ROLLITEMID"].ToString();
                        while (strTemp != "")//逐個更新陣列
                        {
                            str = strTemp.Substring(0, strTemp.IndexOf(";"));
                            strTemp = strTemp.Substring(strTemp.IndexOf(";") + 1);//指向下一個收費項目
                            flag = false;


                            foreach (object obj in itemsDS.Tables[0].Rows)
                            {
                                DataRow updRow = (DataRow)obj;
                                // IDs are compared as integers, so "007" matches 7; a non-numeric
                                // entry throws FormatException and the call rolls back.
                                if (Convert.ToInt32(str) == Convert.ToInt32( updRow["CHARGEITEMID"]))//判斷修改或者刪除
                                {
                                    flag = true;
                                    break;
                                }
                            }
                            if (!flag)//如果原來不存在此項目，則insert
                            {
                                insRow = itemsDS.Tables[0].NewRow();
                                insRow["BEDID"] = strBedid;
                                insRow["OFFICEID"] = strOfficeid;
                                insRow["CHARGEITEMID"] = str;

                                
                                itemsDS.Tables[0].Rows.Add(insRow);
                            }

                        }
                        // Second pass removes stored rows missing from the list. Example: stored
                        // {5, 7} and ROLLITEMID "7;9;" gives 9 added by the first pass, 5 deleted
                        // here, 7 kept.
                        foreach (object obj in itemsDS.Tables[0].Rows)//線刪除原來有的項目
                        {
                            DataRow updRow = (DataRow)obj;
                            // A stored item is kept when its ID equals, as an integer, one of the
                            // entries of the ROLLITEMID list. Rows added in the
                            // loop above always pass it.
                            if (!ContainsItemID(itemData["ROLLITEMID"].ToString(), updRow["CHARGEITEMID"]))
                            {
                                // Delete on a row loaded from the database only marks it Deleted,
                                // so the DAO update below can remove it from the table.
                                updRow.Delete();
                            }

                        }
                        // Each bed's item changes are written inside the loop, before the next
                        // modified bed is looked up.
                        DAOBedRollItem.updateEntity(itemsDS);
                    }
                }

                // Bed rows are saved after all item changes, still within the same transaction.
                DAOBedFile.updateEntity(entityData);
                
                st.Commit();
            }
            catch (Exception e)
            {
                st.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        //刪除床位名冊
        public void deleteEntity(DataSet entityData, string strBedid, string strOfficeid)
        {
            // If no row is in the Deleted state, these stay as new, empty sets and are still
            // passed to the DAO saves at the end.
            BedRollItemData rollBedRollItemData = new BedRollItemData();
            OfficeData rollOfficeData = new OfficeData();
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            BedRollItemDAO DAOBedRollItem = new BedRollItemDAO(da);
            OfficeDAO DAOOffice = new OfficeDAO(da);
            SingleTransaction st = new SingleTransaction(da);
            st.Begin();
            try
            {
                BedFileDAO DAOBedFile = new BedFileDAO(da);
                string strBedID;
                foreach (DataRow itemData in entityData.Tables[0].Rows)
                {

                    // A Deleted DataRow's current values cannot be read, so bed and office come
                    // from the strBedid and strOfficeid parameters instead of the row.
                    if (itemData.RowState == DataRowState.Deleted)
                    {

                        strBedID = strBedid;
                        // The result is replaced on each pass, and every pass uses the same
                        // parameters, so the save after the loop covers the set loaded on the last
                        // pass.
                        rollBedRollItemData = (BedRollItemData)DAOBedRollItem.FindByBedID(strOfficeid, strBedID);
                        foreach (DataRow delRow in rollBedRollItemData.Tables[0].Rows)
                        {
                            // Marks each stored item of the bed as Deleted for the DAO update that
                            // follows the loop.
                            delRow.Delete();
                        }
                        // The office row is loaded on the first Deleted row and reused afterwards,
                        // so each further Deleted row lowers the same BEDAMOUNT again: two Deleted
                        // rows take 10 down to 8.
                        if (rollOfficeData.Tables[0].Rows.Count == 0)
                        {
                            rollOfficeData = (OfficeData)DAOOffice.FindByOfficeID(strOfficeid);
                        }
                        if (rollOfficeData.Tables[0].Rows.Count == 0)
                        {
                            st.Rollback();
                            throw new LogonException("科室表中没有该行！");
                        }
                        if (rollOfficeData.Tables[0].Rows.Count != 0)
                        {
                            try
                            {
                                DataRow updRow = rollOfficeData.Tables[0].Rows[0];
                                updRow.BeginEdit();
                                // Lowers the in-memory count by one, e.g. 10 becomes 9; it is
                                // saved only after the loop.
                                updRow["BEDAMOUNT"] = Convert.ToInt32(updRow["BEDAMOUNT"]) - 1;//表示病床数
                                updRow.EndEdit();
                            }
                            catch (Exception e)
                            {
                                throw new LogonException(e.Message, e);
                            }
                        }
                    }
                }
                // Items are saved before the bed rows and the office count, all in one
                // transaction.
                DAOBedRollItem.updateEntity(rollBedRollItemData);
                DAOBedFile.updateEntity(entityData);
                DAOOffice.updateEntity(rollOfficeData);
                st.Commit();
            }
            catch (Exception e)
            {
                st.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        //刪除床位名冊且刪除該床位之其他收醫療費項目
        public void deleteEntity(DataSet entityData)
        {

            // Filled with one row per bed, holding only the keys used for the delete below.
            BedRollItemData rollBedRollItemData = new BedRollItemData();

            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction st = new SingleTransaction(da);
            st.Begin();

            try
            {
                BedFileDAO DAOBedFile = new BedFileDAO(da);
                BedRollItemDAO DAOBedRollItem = new BedRollItemDAO(da);
                DataRow insRow;
                // Every row is used whatever its RowState, and unlike the other delete overload
                // this one leaves the office's BEDAMOUNT unchanged.
                foreach (DataRow itemData in entityData.Tables[0].Rows)
                {
                    insRow = rollBedRollItemData.Tables[0].NewRow();
                    insRow["BEDID"] = itemData["BEDID"];
                    insRow["OFFICEID"] = itemData["OFFICEID"];
                    // The same fixed value "000" is written for every bed; only BEDID and OFFICEID
                    // differ between rows.
                    insRow["CHARGEITEMID"] = "000";//表示收費項目ID

                    rollBedRollItemData.Tables[0].Rows.Add(insRow);

                }

                // Bed rows are deleted first and their charge items second, both inside the
                // transaction, so a failure in the second undoes the first.
                DAOBedFile.deleteEntity(entityData);
                DAOBedRollItem.deleteEntity(rollBedRollItemData);

                st.Commit();
            }
            catch (Exception e)
            {
                st.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        //按主鍵查詢
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Read-only methods open a connection without a transaction; the finally block closes
            // it after the return value has been computed, and any error is rewrapped as a
            // LogonException.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                BedFileDAO DAOBedFile = new BedFileDAO(da);
                return DAOBedFile.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// Overload taking several key values in an ArrayList, passed unchanged to the DAO.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                BedFileDAO DAOBedFile = new BedFileDAO(da);
                return DAOBedFile.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        //FindAll
        public DataSet FindAll()
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                BedFileDAO DAOBedFile = new BedFileDAO(da);
                // Loads the whole bed file in one call; size grows with the table.
                return DAOBedFile.FindAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        //按科室名查询
        public DataSet FindSameOfficeBed(object officeName)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                BedFileDAO DAOBedFile = new BedFileDAO(da);
                // Passes the office name, typed as object, straight to the DAO.
                return DAOBedFile.FindSameOfficeBed(officeName);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        //按科室编號查詢
        public DataSet FindByOffice(string officeID)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                BedFileDAO DAOBedFile = new BedFileDAO(da);
                return DAOBedFile.FindByOffice(officeID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        //按科室编号查询
        public DataSet FindByOfficeID(string officeID)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                BedFileDAO DAOBedFile = new BedFileDAO(da);
                return DAOBedFile.FindByOfficeID(officeID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        //根据科室编号和床位编号查询病床记录数
        public int FindBedCount(string OfficeID, string BedID)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                BedFileDAO DAOBedFile = new BedFileDAO(da);
                // Returns the DAO's count of records for this office and bed; no row data is
                // loaded into this class.
                return DAOBedFile.FindBedCount(OfficeID, BedID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        //根据床位编号查询病床记录数
        public int FindBedCount(string BedID)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                BedFileDAO DAOBedFile = new BedFileDAO(da);
                // Same count as the overload above, matched by bed ID alone.
                return DAOBedFile.FindBedCount(BedID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        //按科室查临时床位名冊
        public DataSet FindTempBedByOfficeID(string officeID)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                BedFileDAO DAOBedFile = new BedFileDAO(da);
                return DAOBedFile.FindTempBedByOfficeID(officeID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }

        }

        //保存临时床位及相关项目
        public void insertTempBed(DataSet entityData)
        {
            // Unlike insertEntity, this handles every row regardless of RowState and leaves the
            // office's BEDAMOUNT unchanged.
            BedRollItemData rollBedRollItemData = new BedRollItemData();
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            BedRollItemDAO DAOBedRollItem = new BedRollItemDAO(da);

            SingleTransaction st = new SingleTransaction(da);
            st.Begin();
            try
            {
                BedFileDAO DAOBedFile = new BedFileDAO(da);
                string strTemp, str;
                ChargeItemDAO DAOChargeItem;
                string strChargeItemID;
                foreach (DataRow itemData in entityData.Tables[0].Rows)
                {
                    // Same ";"-terminated parsing as insertEntity: each entry is looked up with
                    // GetItemID and becomes one roll-item row.
                    strTemp = itemData["RollItem"].ToString();
                    while (strTemp != "")
                    {
                        str = strTemp.Substring(0, strTemp.IndexOf(";"));
                        strTemp = strTemp.Substring(strTemp.IndexOf(";") + 1);
                        DAOChargeItem = new ChargeItemDAO(da);
                        strChargeItemID = DAOChargeItem.GetItemID(str);
                        DataRow insRow = rollBedRollItemData.Tables[0].NewRow();
                        insRow["BEDID"] = itemData["BEDID"];
                        insRow["OFFICEID"] = itemData["OFFICEID"];
                        insRow["CHARGEITEMID"] = strChargeItemID;

                        rollBedRollItemData.Tables[0].Rows.Add(insRow);
                    }

                }
                // Bed rows are saved before their charge items, both under the same transaction.
                DAOBedFile.updateEntity(entityData);
                DAOBedRollItem.updateEntity(rollBedRollItemData);

                st.Commit();
            }
            catch (Exception e)
            {
                st.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }

        }

        //根據科室編號和床的編號查詢出相應的記錄
        public DataSet FindByBedID(string officeID, string bedID)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                BedFileDAO DAOBedFile = new BedFileDAO(da);
                return DAOBedFile.FindByBedID(officeID, bedID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }

        }

        //根据科室编号查询未固定费用床位
        public DataSet FindNotFixedChargeBedByOfficeID(string OfficeID)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                BedFileDAO DAOBedFile = new BedFileDAO(da);
                return DAOBedFile.FindNotFixedChargeBedByOfficeID(OfficeID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        //医疗费名册下已有床位
        public void updateBedRollFile(DataSet AddBedRollData)
        {
            // Runs in three phases: rebuild each bed's item ID list from the stored roll items,
            // merge in the rows of AddBedRollData and insert any missing items, then add fee rows
            // for inpatients already in matching beds.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            BedRollItemDAO DAOBedRollItem = new BedRollItemDAO(da);
            DataSet addBedData = new DataSet();
            
            SingleTransaction st = new SingleTransaction(da);
            st.Begin();
            try
            {
                BedFileDAO BedFileDAO = new BedFileDAO(da);
                DataSet roll = new DataSet();
                roll = BedFileDAO.FindAll();
                // The bed query may lack CHARGEITEMID, so the column is added in memory to hold
                // the rebuilt ";" list.
                if (!roll.Tables[0].Columns.Contains("CHARGEITEMID"))
                {
                    roll.Tables[0].Columns.Add("CHARGEITEMID", typeof(System.String));
                }
                BedRollItemDAO rollItemDAO = new BedRollItemDAO(da);
                DataSet rollItem = new DataSet();
                // All roll items are loaded once and compared with every bed, so the work is beds
                // times items.
                rollItem = rollItemDAO.FindAll();
                
                foreach (object obj in roll.Tables[0].Rows)
                {
                    

                    DataRow row = (DataRow)obj;
                    foreach (DataRow itemRow in rollItem.Tables[0].Rows)
                    {
                        if (row["BEDID"].ToString() == itemRow["BEDID"].ToString() && row["OFFICEID"].ToString() == itemRow["OFFICEID"].ToString())
                        {
                            // The first match starts the list, e.g. "5;"; later matches append,
                            // giving "5;7;".
                            if (row["CHARGEITEMID"].ToString() == "")
                            {
                                row["CHARGEITEMID"] = itemRow["CHARGEITEMID"] + ";";
                            }
                            else
                            {
                                row["CHARGEITEMID"] = row["CHARGEITEMID"].ToString() + itemRow["CHARGEITEMID"].ToString() + ";";
                            }

                        }
                    }
                }
                // Marks every rebuilt row Unchanged, so only beds touched by the merge below are
                // Modified; without it every bed with items would be reconciled and rewritten.
                roll.AcceptChanges();
                
                foreach (object obj in roll.Tables[0].Rows)//將增加名冊添加進病床名冊
                {
                    DataRow row = (DataRow)obj;
                    foreach (DataRow addrow in AddBedRollData.Tables[0].Rows)
                    {
                        if (row["BEDID"].ToString() == addrow["BEDID"].ToString() && row["OFFICEID"].ToString() == addrow["OFFICEID"].ToString())
                        {
                            // A bed holding "5;7;" that matches an added row with CHARGEITEMID 9
                            // and CHARGEITEM "X" becomes "5;7;9;" and gets "X;" appended to
                            // ROLLITEM; several matching rows each append.
                            row["CHARGEITEMID"] = row["CHARGEITEMID"].ToString() + addrow["CHARGEITEMID"].ToString() + ";";
                            row["ROLLITEM"] = row["ROLLITEM"].ToString() + addrow["CHARGEITEM"].ToString() + ";";
                        }
                    }
                }

                foreach (DataRow updrow in roll.Tables[0].Rows)
                {
                    if (updrow.RowState == DataRowState.Modified)
                    {

                        string strBedid = updrow["Bedid"].ToString();
                        string strOfficeid = updrow["officeid"].ToString();
                        // Like updateEntity, but this pass only inserts IDs missing from the
                        // stored items; nothing is deleted, so the stored 5 and 7 are skipped and
                        // only 9 is added.
                        DataSet updrowDS = DAOBedRollItem.FindRollItemByOfficeBed(strOfficeid, strBedid);
                        string strTemp = updrow["CHARGEITEMID"].ToString();
                        while (strTemp != "")//逐個更新陣列
                        {
                            string str = strTemp.Substring(0, strTemp.IndexOf(";"));
                            strTemp = strTemp.Substring(strTemp.IndexOf(";") + 1);//指向下一個收費項目
                            bool flag = false;


                            foreach (object obj in updrowDS.Tables[0].Rows)
                            {
                                DataRow updRow = (DataRow)obj;
                                // Integer comparison, so a non-numeric entry throws and the whole
                                // call rolls back.
                                if (Convert.ToInt32(str) == Convert.ToInt32(updRow["CHARGEITEMID"]))//判斷修改或者刪除
                                {
                                    flag = true;
                                    break;
                                }
                            }
                            if (!flag)//如果原來不存在此項目，則insert
                            {
                                DataRow insRow = updrowDS.Tables[0].NewRow();
                                insRow["BEDID"] = strBedid;
                                insRow["OFFICEID"] = strOfficeid;
                                insRow["CHARGEITEMID"] = str;


                                updrowDS.Tables[0].Rows.Add(insRow);
                            }
                           
                        }
                       
                        DAOBedRollItem.updateEntity(updrowDS);

                    }
                }
                // Saves the merged bed rows; after the AcceptChanges above, only the Modified ones
                // carry changes.
                BedFileDAO.updateEntity(roll);


                //遍歷已支費用病人
                InHosRollFeeDAO inHosRollFeeDAO = new InHosRollFeeDAO(da);
                DataSet feePeopleDataSet = new DataSet();//存放已支費用病人陣列
                // A patient is matched to an added item when OFFICEBEDID equals the item's BEDID
                // and INHOSOFFICEID equals its OFFICEID; each match adds one fee row.
                feePeopleDataSet = inHosRollFeeDAO.FindRollFeePeople();
                InHosRollFeeData addData = new InHosRollFeeData();
                foreach (System.Data.DataRow feePeople in feePeopleDataSet.Tables[0].Rows)//遍歷
                {
                    foreach (System.Data.DataRow bedfile in AddBedRollData.Tables[0].Rows)
                    {
                        if (feePeople["OFFICEBEDID"].ToString() == bedfile["BEDID"].ToString() && feePeople["INHOSOFFICEID"].ToString() == bedfile["OFFICEID"].ToString())
                        {
                            DataRow row = addData.Tables[0].NewRow();      
                            
                            row["BEDID"] = feePeople["OFFICEBEDID"];
                            row["CHARGEITEM"] = bedfile["CHARGEITEM"];
                            row["CHARGEITEMID"] = bedfile["CHARGEITEMID"];
                            // The fee row starts from the later of the item's COUNTPRICEENDDATE
                            // and the patient's ENTERHOSDATE: with day 10 and day 14 it takes day
                            // 14. A DBNull in either makes Convert.ToDateTime throw and the call
                            // roll back.
                            row["COUNTPRICEENDDATE"] = Convert.ToDateTime(bedfile["COUNTPRICEENDDATE"]) > Convert.ToDateTime(feePeople["ENTERHOSDATE"]) ? bedfile["COUNTPRICEENDDATE"] : feePeople["ENTERHOSDATE"];
                            row["CURRENTINHOSMARK"] = feePeople["CURRENTINHOSMARK"];
                             row["INHOSID"] = feePeople["INHOSID"];
                             row["OFFICEID"] = feePeople["INHOSOFFICEID"];

                             row["PRICE"] = bedfile["PRICE"];
                             row["UNIT"] = bedfile["UNIT"];



                            addData.Tables[0].Rows.Add(row);
                        }
                    }

                }
                // The insert is skipped when no patient occupies any of the updated beds.
                if (addData.Tables[0].Rows.Count > 0)
                {
                    inHosRollFeeDAO.insertEntity(addData);
                }

                st.Commit();
            }
            catch (Exception e)
            {
                st.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        //修改床位名冊（刪除項目）
        public void deleteBedRollFile(DataSet delBedRollData, string itemid, string item)
        {
            // Removes charge item itemid from each listed bed's stored items, takes the name item
            // out of the bed's ROLLITEM text, and deletes that item's fee rows for patients in
            // those beds, all in one transaction.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            BedRollItemDAO DAOBedRollItem = new BedRollItemDAO(da);
            DataSet delBedData = new DataSet();

            SingleTransaction st = new SingleTransaction(da);
            st.Begin();
            try
            {
                foreach (object obj in delBedRollData.Tables[0].Rows)
                {
                    DataRow row = (DataRow)obj;
                    // Office and bed are trimmed before the call; itemid is passed as given.
                    DAOBedRollItem.deleteRollItem(row["OFFICEID"].ToString().Trim(), row["BEDID"].ToString().Trim(), itemid);
                }
                //修改名冊
                BedFileDAO DAOBedFile = new BedFileDAO(da);
                foreach (object obj in delBedRollData.Tables[0].Rows)
                {
                    DataRow row = (DataRow)obj;
                    DataSet bedfile = new DataSet();
                    // The returned rows are checked again against the trimmed keys, and only exact
                    // matches have ROLLITEM edited.
                    bedfile = DAOBedFile.FindByBedID(row["OFFICEID"].ToString().Trim(), row["BEDID"].ToString().Trim());//找名冊記錄，之後修改名冊
                    foreach (System.Data.DataRow bedrow in bedfile.Tables[0].Rows)
                    {
                        if (row["OFFICEID"].ToString().Trim() == bedrow["OFFICEID"].ToString().Trim() && row["BEDID"].ToString().Trim() == bedrow["BEDID"].ToString().Trim())
                        {
                            // Every entry equal to item is removed from the ";"-terminated list.
                            // If the name is not present, the value stays the same.
                            string strRollItem = ";" + bedrow["ROLLITEM"].ToString();
                            // The leading ";" lets the first entry match as well. The loop is
                            // needed for adjacent repeats: ";A;A;" after one Replace becomes ";A;"
                            // because the second match overlaps the first, and a second pass
                            // leaves ";".
                            while (strRollItem.IndexOf(";" + item + ";") != -1)
                            {
                                strRollItem = strRollItem.Replace(";" + item + ";", ";");
                            }
                            // Drops the added leading ";", so "A;B;A;" with item "A" ends as "B;".
                            bedrow["ROLLITEM"] = strRollItem.Substring(1);
                        }
                    }
                    // Each bed's updated ROLLITEM is saved inside the loop, before the next bed is
                    // looked up.
                    DAOBedFile.updateEntity(bedfile);
                }


                //遍歷已支費用病人，刪除相應項目
                InHosRollFeeDAO inHosRollFeeDAO = new InHosRollFeeDAO(da);
                DataSet feePeopleDataSet = new DataSet();//存放已支費用病人陣列
                // Patients are matched to the listed beds by OFFICEBEDID and INHOSOFFICEID,
                // compared here without Trim.
                feePeopleDataSet = inHosRollFeeDAO.FindRollFeePeople();
                InHosRollFeeData addData = new InHosRollFeeData();
                foreach (System.Data.DataRow feePeople in feePeopleDataSet.Tables[0].Rows)//遍歷
                {
                    foreach (System.Data.DataRow bedfile in delBedRollData.Tables[0].Rows)//遍歷
                    {
                        if (feePeople["OFFICEBEDID"].ToString() == bedfile["BEDID"].ToString() && feePeople["INHOSOFFICEID"].ToString() == bedfile["OFFICEID"].ToString())
                        {
                            // A patient matching several rows of delBedRollData gets this delete
                            // called once per match.
                            inHosRollFeeDAO.deleteEntity(feePeople["INHOSID"].ToString(), itemid);
                        }
                    }
                }




                st.Commit();
            }
            catch (Exception e)
            {
                st.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        //判斷床位編號是否滿足先決條件
        public bool IsNewBedIDUnique(string UpperBedID)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                BedFileDAO DAOBedFile = new BedFileDAO(da);
                // The caller passes the bed ID to test; the rule for uniqueness is held in the
                // DAO.
                return DAOBedFile.IsNewBedIDUnique(UpperBedID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        //獲得科室
        public DataSet FindAllBedOffice()
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                BedFileDAO DAOBedFile = new BedFileDAO(da);
                // Returns the DAO's set of offices for beds without any processing.
                return DAOBedFile.FindAllBedOffice();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        //采集数-获得非空床位
        public DataSet GetUseBedByOfficeID(string officeID)
        {

            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                BedFileDAO DAOBedFile = new BedFileDAO(da);
                // One DAO query by office; nothing is filtered or changed here.
                return DAOBedFile.GetUseBedByOfficeID(officeID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// Used by updateEntity to decide which stored items survive. Splitting "7;9;" yields "7",
        /// "9" and a trailing "", which the empty check skips; an empty list returns false. Values
        /// compare as integers, so an id of "09" matches 9, while a non-numeric part or id throws.
        /// </summary>
        private static bool ContainsItemID(string list, object id)
        {
            foreach (string part in list.Split(';'))
            {
                if (part != "" && Convert.ToInt32(part) == Convert.ToInt32(id))
                {
                    return true;
                }
            }
            return false;
        }

        //采集数-修改使用状态
        public void updateBedState(string officeID, string bedNum, int state)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                BedFileDAO DAOBedFile = new BedFileDAO(da);
                // Single DAO call with no transaction; the connection is still closed in finally.
                DAOBedFile.updateBedState(officeID, bedNum, state);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

    }
}
