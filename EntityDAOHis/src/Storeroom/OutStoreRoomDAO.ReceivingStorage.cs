/*
 * Turns an outgoing stock document into stock records for the receiving unit and inserts them
 * through proxies. Table 0 of the input holds a header row with ACCEPTUNITID and OUTUNITID, and
 * table 1 holds the detail rows. Each private Fill method builds a typed DataSet in which detail
 * rows sharing a key are merged by summing AMOUNT. Each public Insert method passes one Fill
 * result to a proxy's insertEntity. Only the first header row is read, so every output row gets
 * the same receiving unit.
 */
using System;
using System.Data;

using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using System.Data.OracleClient;
using Sylatro.Data;

namespace EntityDAO.His.Storeroom
{
    /// <summary>
    /// 药品业务提交Dao
    /// </summary>
    public partial class OutStoreRoomDAO:IEntityDAO
    {
        /// <summary>
        /// Keys rows by (LEECHDOMNO, ACCEPTUNITID) and sums AMOUNT for repeated drugs: detail
        /// amounts 5 and 3 for the same LEECHDOMNO give one row with AMOUNT 8. Rows.Find needs the
        /// typed table to have a primary key whose columns match this value order.
        /// </summary>
        private DataSet FillCountStorageData(DataSet EntityData)
        {

            EntityData.His.Storeroom.CountStorageData countStorageData = new EntityData.His.Storeroom.CountStorageData();
            foreach (DataRow outStorageDetailRow in EntityData.Tables[1].Rows)
            {
                DataRow row = countStorageData.Tables[0].NewRow();
                DataRow rStore = countStorageData.Tables[0].Rows.Find(new object[] { outStorageDetailRow["LEECHDOMNO"], EntityData.Tables[0].Rows[0]["ACCEPTUNITID"] });
                if (rStore != null)
                {
                    // Convert.ToDecimal throws on DBNull, so a detail row with a null AMOUNT fails
                    // the whole fill.
                    rStore["AMOUNT"] = Convert.ToDecimal(rStore["AMOUNT"]) + Convert.ToDecimal(outStorageDetailRow["AMOUNT"]);
                }
                else
                {
                    row["LEECHDOMNO"] = outStorageDetailRow["LEECHDOMNO"];
                    row["DRUGSTOREID"] = EntityData.Tables[0].Rows[0]["ACCEPTUNITID"];
                    row["AMOUNT"] = outStorageDetailRow["AMOUNT"];
                    row["BANSELL"] = "";
                    row["PUTPLACE"] = "";
                    // A row is added only when no row with its key exists yet, so later duplicates
                    // change only AMOUNT and leave the other columns as the first detail set them.
                    countStorageData.Tables[0].Rows.Add(row);
                }
            }
            return countStorageData;
        }



        public void InsertCountStorageData(DataSet entityData)
        {

            try
            {
                // Any failure in filling or inserting is rethrown as LogonException with the
                // original message and inner exception, so callers see only that type.
                countDrugstoreProxy.insertEntity(FillCountStorageData(entityData));
            }

            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Works like FillCountStorageData but writes the receiving unit into OFFICEID instead of
        /// DRUGSTOREID.
        /// </summary>
        private DataSet FillOfficeCountStorageData(DataSet EntityData)
        {

            EntityData.His.Storeroom.OfficeCountStorageData officeCountStorageData = new EntityData.His.Storeroom.OfficeCountStorageData();
            foreach (DataRow outStorageDetailRow in EntityData.Tables[1].Rows)
            {
                DataRow row = officeCountStorageData.Tables[0].NewRow();
                // The lookup values put the unit before LEECHDOMNO, the reverse of
                // FillCountStorageData, and must follow this table's own key column order.
                DataRow rStore = officeCountStorageData.Tables[0].Rows.Find(new object[] { EntityData.Tables[0].Rows[0]["ACCEPTUNITID"],outStorageDetailRow["LEECHDOMNO"]});
                if (rStore != null)
                {
                    rStore["AMOUNT"] = Convert.ToDecimal(rStore["AMOUNT"]) + Convert.ToDecimal(outStorageDetailRow["AMOUNT"]);
                }
                else
                {
                    row["LEECHDOMNO"] = outStorageDetailRow["LEECHDOMNO"];
                    row["OFFICEID"] = EntityData.Tables[0].Rows[0]["ACCEPTUNITID"];
                    row["AMOUNT"] = outStorageDetailRow["AMOUNT"];
                    row["BANSELL"] = "";
                    row["PUTPLACE"] = "";
                    officeCountStorageData.Tables[0].Rows.Add(row);
                }
            }
            return officeCountStorageData;
        }



        public void InsertOfficeStorageData(DataSet entityData)
        {

            try
            {
                // Wraps failures in LogonException in the same way as InsertCountStorageData.
                officeCountStorageProxy.insertEntity(FillOfficeCountStorageData(entityData));
            }

            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// Works at batch level: rows are keyed by (LEECHDOMNO, BATCHSERIAL, ACCEPTUNITID), so the
        /// same drug in two batches gives two rows. Batch number, prices, validity and stock unit
        /// come from the first detail of each key.
        /// </summary>
        private DataSet FillListStorageData(DataSet entityData)
        {

            EntityData.His.Storeroom.ListDrugstorageData listDrugstorageData = new EntityData.His.Storeroom.ListDrugstorageData();
            // The stock-unit lookup uses the data field shared across the partial class.
            MedicStorageDAO medDao = new MedicStorageDAO(data);
            foreach (DataRow outStorageDetailRow in entityData.Tables[1].Rows)
            {
                //查询出药品批次对应的入库单位
                string unitstr = medDao.getStockUnit(
                    outStorageDetailRow["LEECHDOMNO"].ToString(),
                    outStorageDetailRow["BATCHSERIAL"].ToString(),
                    entityData.Tables[0].Rows[0]["OUTUNITID"].ToString());
                // A missing stock unit becomes an empty string, so STOCKUNITID is never null in
                // the output.
                if (unitstr == null)
                    unitstr = "";

                DataRow row = listDrugstorageData.Tables[0].NewRow();
                // The stock unit is queried before this lookup, so the query runs once for every
                // detail row, including rows that only add to an existing AMOUNT.
                DataRow rStore = listDrugstorageData.Tables[0].Rows.Find(new object[] { outStorageDetailRow["LEECHDOMNO"], outStorageDetailRow["BATCHSERIAL"], entityData.Tables[0].Rows[0]["ACCEPTUNITID"] });
                if (rStore != null)
                {
                    rStore["AMOUNT"] = Convert.ToDecimal(rStore["AMOUNT"]) + Convert.ToDecimal(outStorageDetailRow["AMOUNT"]);
                }
                else
                {
                    row["LEECHDOMNO"] = outStorageDetailRow["LEECHDOMNO"];
                    row["BATCHSERIAL"] = outStorageDetailRow["BATCHSERIAL"];
                    row["DRUGSTOREID"] = entityData.Tables[0].Rows[0]["ACCEPTUNITID"];
                    row["BATCHNO"] = outStorageDetailRow["BATCHNO"];
                    row["BUYPRICE"] = outStorageDetailRow["BUYPRICE"];
                    row["WHOLESALEPRICE"] = outStorageDetailRow["WHOLESALEPRICE"];
                    row["AMOUNT"] = outStorageDetailRow["AMOUNT"];
                    row["STOCKUNITID"] = unitstr;

                    row["VALIDITY"] = outStorageDetailRow["VALIDITY"];
                    row["PUTPLACE"] = "";
                    listDrugstorageData.Tables[0].Rows.Add(row);
                }
            }
            return listDrugstorageData;
        }



        public void InsertLisetStorageData(DataSet entityData)
        {

            try
            {
                // Sends the batch-level rows to listDrugStorageProxy and rethrows failures as
                // LogonException.
                listDrugStorageProxy.insertEntity(FillListStorageData(entityData));
            }

            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Builds the same batch-level rows as FillListStorageData, including the stock-unit lookup
        /// against the sending unit, but stores the receiving unit in OFFICEID.
        /// </summary>
        private DataSet FillOfficeDrugStorageData(DataSet entityData)
        {
            EntityData.His.Storeroom.OfficeDrugStorageData officeDrugstorageData = new EntityData.His.Storeroom.OfficeDrugStorageData();
            MedicStorageDAO medDao = new MedicStorageDAO(data);
            foreach (DataRow outStorageDetailRow in entityData.Tables[1].Rows)
            {
                //查询出药品批次对应的入库单位
                string unitstr = medDao.getStockUnit(
                    outStorageDetailRow["LEECHDOMNO"].ToString(),
                    outStorageDetailRow["BATCHSERIAL"].ToString(),
                    entityData.Tables[0].Rows[0]["OUTUNITID"].ToString());
                if (unitstr == null)
                    unitstr = "";

                DataRow row = officeDrugstorageData.Tables[0].NewRow();

                // The key is (LEECHDOMNO, BATCHSERIAL, ACCEPTUNITID). A second detail with the
                // same drug and batch adds its AMOUNT, for example 10 + 4 = 14, and its prices and
                // validity are ignored.
                DataRow rStore = officeDrugstorageData.Tables[0].Rows.Find(new object[] { outStorageDetailRow["LEECHDOMNO"], outStorageDetailRow["BATCHSERIAL"], entityData.Tables[0].Rows[0]["ACCEPTUNITID"] });
                if (rStore != null)
                {
                    rStore["AMOUNT"] = Convert.ToDecimal(rStore["AMOUNT"]) + Convert.ToDecimal(outStorageDetailRow["AMOUNT"]);
                }
                else
                {
                    row["LEECHDOMNO"] = outStorageDetailRow["LEECHDOMNO"];
                    row["BATCHSERIAL"] = outStorageDetailRow["BATCHSERIAL"];
                    row["OFFICEID"] = entityData.Tables[0].Rows[0]["ACCEPTUNITID"];
                    row["BATCHNO"] = outStorageDetailRow["BATCHNO"];
                    row["BUYPRICE"] = outStorageDetailRow["BUYPRICE"];
                    row["WHOLESALEPRICE"] = outStorageDetailRow["WHOLESALEPRICE"];
                    row["AMOUNT"] = outStorageDetailRow["AMOUNT"];
                    row["STOCKUNITID"] = unitstr;

                    row["VALIDITY"] = outStorageDetailRow["VALIDITY"];
                    row["PUTPLACE"] = "";
                    officeDrugstorageData.Tables[0].Rows.Add(row);
                }
            }
            return officeDrugstorageData;
        }

        public void InsertOfficeDrugStorageData(DataSet entityData)
        {

            try
            {
                // Sends the batch-level office rows to officeDrugStoreProxy and rethrows failures
                // as LogonException.
                officeDrugStoreProxy.insertEntity(FillOfficeDrugStorageData(entityData));
            }

            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }




    }
}
