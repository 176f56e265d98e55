/*
 * Moves patients' beds and optionally books a one-time ward charge, with every write going through
 * one connection and one transaction so they all commit or roll back together. For each bed row
 * edited in memory, it marks the admission's rolling fees deleted. Where the bed's original use
 * flag was 0, it adds closing fee rows from the bed's roll items and saves both fee and admission
 * records. If charging is requested, it inserts one charge row per item returned by FindOneItem(3)
 * and raises the admission's charge total by their sum. It then saves the bed file and commits.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;
using EntityDAO.His.Inpatient;
using EntityData.His.Inpatient;

namespace BusinessRules.His.Doctor
{
    /// <summary>
    /// Holds no state; every call opens and closes its own connection.
    /// </summary>
    public class BedArrangeRules
    {
        public BedArrangeRules()
        {
        }

        #region 床位调整
        /// <summary>
        /// 床位调整
        /// </summary>
        /// <param name="dsBedFile">病床档案数据集</param>
        /// <param name="dsInHosRecord">住院登记数据集</param>
        /// <param name="IsBedCharge">是否收床位费</param>
        public void BedArrange(DataSet dsBedFile, DataSet dsInHosRecord, bool IsBedCharge)
        {
            // Every DAO below is built on this one connection, so all their writes fall inside the
            // transaction begun next.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            InHosRollFeeDAO inHosRollFeeDAO = new InHosRollFeeDAO(data);//住院滚价费
            InHosRecordDAO inHosRecordDAO = new InHosRecordDAO(data);//住院登记
            BedRollItemDAO bedRollItemDAO = new BedRollItemDAO(data);//床位滚价表
            BedFileDAO bedFileDAO = new BedFileDAO(data);//床位档案
            SingleTransaction SingleTransaction = new SingleTransaction(data);
            SingleTransaction.Begin();
            try
            {
                // Only rows whose RowState is Modified are handled; added, deleted or unchanged
                // bed rows are skipped here but still reach updateEntityBedFile at the end.
                foreach (DataRow dr in dsBedFile.Tables[0].Rows)
                {
                    if (dr.RowState == DataRowState.Modified)
                    {
                       
                        //先停止住院滚价费用
                        DataSet dsStopInHosRollFee = inHosRollFeeDAO.FindRollFeeByInHosID(dsInHosRecord.Tables[0].Rows[0]["INHOSID"].ToString(), Convert.ToInt32(dsInHosRecord.Tables[0].Rows[0]["CURRENTINHOSMARK"]));
                        // The fee lookup uses the first admission row's INHOSID and
                        // CURRENTINHOSMARK, so dsInHosRecord must hold at least one row; an empty
                        // table throws inside the try and rolls everything back.
                        foreach (DataRow drInHosRollFee in dsStopInHosRollFee.Tables[0].Rows)
                        {
                            // Delete only marks the rows in memory; they reach the database only
                            // through the updateEntity call in the branch below.
                            drInHosRollFee.Delete();
                        }
                        DataSet dsRollItemInfo;
                        DataRow newRow;
                        string OfficeId = string.Empty;
                        // The Original version reads the flag and office as they were before the
                        // edit, so the closing rows are tied to the office the patient is leaving.
                        if (Convert.ToInt32(dr["BEDISUSE", DataRowVersion.Original]) == 0)
                        {
                            OfficeId = dr["OFFICEID", DataRowVersion.Original].ToString();
                            dsRollItemInfo = bedRollItemDAO.FindRollItemByOfficeBed(OfficeId, dr["BEDID"].ToString());
                            foreach (DataRow RollItemInfo in dsRollItemInfo.Tables[0].Rows)
                            {
                                // New rows go into the same table as the deleted ones, so a single
                                // updateEntity call saves deletions and insertions together.
                                newRow = dsStopInHosRollFee.Tables[0].NewRow();
                                newRow["CHARGEITEM"] = RollItemInfo["CHARGEITEM"];
                                newRow["CHARGEITEMID"] = RollItemInfo["CHARGEITEMID"];
                                newRow["UNIT"] = RollItemInfo["UNIT"];
                                newRow["PRICE"] = RollItemInfo["PRICE"];
                                // BEDID "-1" and an end date of now set these rows apart from the
                                // fees just deleted.
                                newRow["BEDID"] = "-1";
                                newRow["COUNTPRICEENDDATE"] = DateTime.Now;
                                newRow["INHOSID"] = dsInHosRecord.Tables[0].Rows[0]["INHOSID"];
                                newRow["CURRENTINHOSMARK"] = dsInHosRecord.Tables[0].Rows[0]["CURRENTINHOSMARK"];
                                dsStopInHosRollFee.Tables[0].Rows.Add(newRow);
                            }
                            // Both saves run once per qualifying bed row and sit inside the flag
                            // check, so when the original flag is not 0 nothing from this loop is
                            // written.
                            inHosRollFeeDAO.updateEntity(dsStopInHosRollFee);
                            inHosRecordDAO.updateEntity(dsInHosRecord);
                        }
                    }

                }
                //如果收床位费，那么插入住院费用表
                if (IsBedCharge)
                {
                    DataSet HospitalMaterials = new DataSet();
                    // The argument 3 is passed as given; each returned row supplies ITEMID,
                    // UNITPRICE and ESPECIALCHECK.
                    HospitalMaterials = inHosRecordDAO.FindOneItem(3);
                    InHosChargeDetailData inHosChargeData = new InHosChargeDetailData();
                    double totalMoney = 0;
                    foreach (System.Data.DataRow drHospitalMaterials in HospitalMaterials.Tables[0].Rows)
                    {
                        DataRow newInHosChargeRow = inHosChargeData.Tables[0].NewRow();
                        newInHosChargeRow["INHOSID"] = dsInHosRecord.Tables[0].Rows[0]["INHOSID"];//住院序号
                        newInHosChargeRow["CURRENTINHOSMARK"] = dsInHosRecord.Tables[0].Rows[0]["CURRENTINHOSMARK"];
                        newInHosChargeRow["DIAGNOSEID"] = dsInHosRecord.Tables[0].Rows[0]["DIAGNOSEID"];
                        // Both serial numbers are fetched anew for each row through the same open
                        // connection.
                        newInHosChargeRow["DETAILACCOUNTID"] = InHosMaxSerialNo.GetMaxDetailAccountID(data, dsInHosRecord.Tables[0].Rows[0]["INHOSID"].ToString());//分单ID
                        newInHosChargeRow["BILLID"] = InHosMaxSerialNo.GetMaxBillID(data, dsInHosRecord.Tables[0].Rows[0]["INHOSID"].ToString());//发票号
                        newInHosChargeRow["CANCELMARK"] = 0;//消费状态默认0 已消费
                        newInHosChargeRow["BILLOFOFFICEID"] = dsInHosRecord.Tables[0].Rows[0]["INHOSOFFICEID"];//开单科室默认为住院科室
                        newInHosChargeRow["EXECOFFICEID"] = dsInHosRecord.Tables[0].Rows[0]["INHOSOFFICEID"];//执行科室默认为住院科室
                        newInHosChargeRow["OPERATEDATE"] = DateTime.Now;
                        newInHosChargeRow["OPERATORID"] = dsInHosRecord.Tables[0].Rows[0]["OPERATORID"];
                        newInHosChargeRow["ACCOUNTSTYPE"] = "入科记一次";//记账类型
                        newInHosChargeRow["CASHDEFRAY"] = 0;//现金已付
                        newInHosChargeRow["ACCOUNTDEFRAY"] = 0;//记账未付
                        newInHosChargeRow["DISCOUNTPAY"] = 0;//折扣减免，发生费用减免的情况
                        newInHosChargeRow["SELFMONEYPAY"] = 0;//医保自付
                        newInHosChargeRow["ORDERID"] = 0;
                        newInHosChargeRow["OCCURDATE"] = DateTime.Now;//录入时间
                        newInHosChargeRow["ESCAPECHARGEMARK"] = 0;
                        newInHosChargeRow["ITEMID"] = drHospitalMaterials["ITEMID"];
                        newInHosChargeRow["UNITPRICE"] = drHospitalMaterials["UNITPRICE"];
                        // Each item is billed once, so MONEY equals UNITPRICE.
                        newInHosChargeRow["AMOUNT"] = 1;
                        newInHosChargeRow["MONEY"] = drHospitalMaterials["UNITPRICE"];
                        newInHosChargeRow["MEDICARETYPE"] = drHospitalMaterials["ESPECIALCHECK"];
                        inHosChargeData.Tables[0].Rows.Add(newInHosChargeRow);
                        // The running sum feeds the increment below; items priced 20 and 5 give
                        // totalMoney 25.
                        totalMoney = totalMoney + Convert.ToDouble(newInHosChargeRow["MONEY"]);
                    }
                    InHosChargeDetailDAO inhosChargeDetailDAO = new InHosChargeDetailDAO(data);
                    inhosChargeDetailDAO.insertEntity(inHosChargeData);
                    // The admission's charge is increased by the computed total rather than
                    // overwritten; with no items the total stays 0.
                    inHosRecordDAO.updateInHosChargeByInc(dsInHosRecord.Tables[0].Rows[0]["INHOSID"].ToString(), totalMoney);

                }
                // The bed file is saved last, after all fee writes, and is saved whether or not
                // any row matched the checks above.
                bedFileDAO.updateEntityBedFile(dsBedFile);
                SingleTransaction.Commit();
            }
            catch (Exception Ex)
            {
                // Rolling back undoes every write made on this connection in this call, including
                // the fee deletions and inserted charge rows.
                SingleTransaction.Rollback();
                // The original exception is kept as the inner exception, so the caller still gets
                // its message and stack.
                throw new LogonException(Ex.Message, Ex);
            }
            finally
            {
                // Runs on success and failure alike, so the connection opened at the start is
                // always closed.
                data.Close();
            }
        }
        #endregion
    }
}
