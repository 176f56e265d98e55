/*
 * Reads and maintains clinic charge detail records (D_DETAIL_ACCOUNT) and updates the daily
 * pharmacy business ledger from dispensed prescription rows. Each query goes through the shared
 * `data` accessor with ":"-prefixed named parameters. Most methods rewrap any failure in
 * LogonException. The detail queries fill a DetailAccountData table named "D_DETAIL_ACCOUNT", and
 * two of them number the rows in OLDORDERID. UpdataStorageMidst either adds each dispensed row's
 * outflow to today's ledger row for its store, drug and batch, or inserts a new ledger row whose
 * opening amount comes from current storage.
 */
using System;
using Sylatro.Data;
using System.Data;
using EntityData.His.Clinic;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.Common;
using EntityDAO.His.Common;

namespace EntityDAO.His.Clinic
{
    public partial class DetailAccountDAO : IEntityDAO
    {

        /// <summary>
        /// Returns one row per invoice issued on or after OPERATEDATE, newest first, cut down to
        /// the first Number rows. Unlike the other methods, this one has no try block, so database
        /// errors and a non-numeric Number surface unwrapped. A null Number converts to 0 and
        /// yields an empty result.
        /// </summary>
        public DataSet QueryPatientInfo(DateTime OPERATEDATE, string strOperator, string Number)
        {
            string strSql = "";
            QueryParameterCollection parameters = new QueryParameterCollection();
            DataSet ds = new DataSet();

            // A null or empty operator drops the INVOICEOPERATOR filter, so invoices from every
            // operator are listed.
            if (strOperator == null || strOperator == string.Empty)
            {
                // GROUP BY over the invoice-level columns collapses the many detail lines of one
                // invoice into a single row.
                strSql = "SELECT INVOICEID,PATIENTNAME,SEX,S_CHARGE_KIND.CHARGEKIND AS SICKTYPE,INVOICEDATE AS OPERATEDATE,MEDICARESAFETYID,S_CHARGE_KIND.ISNOTMEDINSURANCE FROM D_DETAIL_ACCOUNT,T_PATIENT_INFO,S_CHARGE_KIND WHERE D_DETAIL_ACCOUNT.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND CANCELMARK=0  AND INVOICEDATE>=:OPERATEDATE AND S_CHARGE_KIND.CHARGEKINDID = D_DETAIL_ACCOUNT.SICKTYPEID GROUP BY INVOICEID,PATIENTNAME,SEX,CHARGEKIND,INVOICEDATE,MEDICARESAFETYID,S_CHARGE_KIND.ISNOTMEDINSURANCE ORDER BY INVOICEDATE DESC ";
                parameters.Add(":OPERATEDATE", OPERATEDATE);
            }
            else
            {
                strSql = "SELECT INVOICEID,PATIENTNAME,SEX,S_CHARGE_KIND.CHARGEKIND AS SICKTYPE,INVOICEDATE AS OPERATEDATE,MEDICARESAFETYID,S_CHARGE_KIND.ISNOTMEDINSURANCE FROM D_DETAIL_ACCOUNT,T_PATIENT_INFO,S_CHARGE_KIND WHERE D_DETAIL_ACCOUNT.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND CANCELMARK=0  AND INVOICEDATE>=:OPERATEDATE AND D_DETAIL_ACCOUNT.INVOICEOPERATOR=:OPERATORID AND S_CHARGE_KIND.CHARGEKINDID = D_DETAIL_ACCOUNT.SICKTYPEID GROUP BY INVOICEID,PATIENTNAME,SEX,CHARGEKIND,INVOICEDATE,MEDICARESAFETYID,S_CHARGE_KIND.ISNOTMEDINSURANCE ORDER BY INVOICEDATE DESC ";
                parameters.Add(":OPERATEDATE", OPERATEDATE);
                parameters.Add(":OPERATORID", strOperator);
            }
            data.ExecuteDataset(strSql, parameters, ds);

            DataSet dsNew = new DataSet();
            // Clone copies only the table structure, so ImportRow below can append rows with a
            // matching schema.
            dsNew = ds.Clone();


            // Example: Number "3" and ten fetched rows give the three newest invoices, because the
            // SQL sorts by INVOICEDATE DESC. The loop still visits every row but imports nothing
            // once count reaches 0.
            int count = Convert.ToInt32(Number);//取需要显示的个数
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                if (count > 0)
                {
                    dsNew.Tables[0].ImportRow(dr);
                    count--;
                }
            }
            return dsNew;


        }

        /// <summary>
        /// 按发票号获取费用明细账信息
        /// </summary>
        /// <param name="strCustom">发票号</param>
        /// <returns>费用明细账数据集</returns>
        public DetailAccountData QueryDetailAccountByInvoice(string strCustom)
        {
            string strSql = "";
            DetailAccountData deData = new DetailAccountData();
            try
            {
                // ORDERID and PITCHON are constants. EXISTINGAMOUNT, OLDMONEY and OLDSELFMONEY
                // duplicate the current values. The left join keeps lines with no S_MEDORD_MAIN
                // match, whose MEDORDNAME comes back null. The inner joins drop any line lacking a
                // matching execute office, doctor, register office or invoice item.
                strSql = " SELECT ESCAPECHARGEMARK,A.OFFICE,'0'As ORDERID,D_DETAIL_ACCOUNT.DETAILACCOUNTID,D_DETAIL_ACCOUNT.INVOICEID,  D_DETAIL_ACCOUNT.ITEMID,D_SUMMARY_INFO.CHARGEITEM, D_SUMMARY_INFO.UNIT,D_DETAIL_ACCOUNT.AMOUNT,  D_DETAIL_ACCOUNT.AMOUNT As EXISTINGAMOUNT, D_DETAIL_ACCOUNT.MONEY ,D_DETAIL_ACCOUNT.MONEY AS OLDMONEY,D_DETAIL_ACCOUNT.DIAGNOSEID,  D_DETAIL_ACCOUNT.UNITPRICE,D_DETAIL_ACCOUNT.OPERATEDATE,D_DETAIL_ACCOUNT.OPERATORID,  D_DETAIL_ACCOUNT.OVERTYPE,D_DETAIL_ACCOUNT.BILLFEE,D_DETAIL_ACCOUNT.SELFMONEY,D_DETAIL_ACCOUNT.SELFMONEY as OLDSELFMONEY,D_DETAIL_ACCOUNT.REGISTERID,  D_DETAIL_ACCOUNT.CARDID, D_DETAIL_ACCOUNT.EXECOFFICEID,D_DETAIL_ACCOUNT.BALANCEMARK,D_DETAIL_ACCOUNT.OPERATEORDERID,  D_DETAIL_ACCOUNT.UNITECODE, D_DETAIL_ACCOUNT.BALANCEMODE,D_DETAIL_ACCOUNT.ACCOUNTDEFRAY,D_DETAIL_ACCOUNT.DISCOUNTDEFRAY,  D_DETAIL_ACCOUNT.CASHDEFRAY,D_DETAIL_ACCOUNT.CANCELMARK,D_DETAIL_ACCOUNT.REGISTEROFFICEID,D_DETAIL_ACCOUNT.DOCTORID,T_USERS.USERNAME AS DOCTOR,T_USERS.CODENO AS DOCTORCODENO,B.OFFICE as REGISTEROFFICE,  D_SUMMARY_INFO.SUMMARY, D_DETAIL_ACCOUNT.ECIPENUM,D_DETAIL_ACCOUNT.SICKTYPEID,D_DETAIL_ACCOUNT.MEDICARETYPE,T_CLINICINVOICEITEM.INVOICEITEM,D_SUMMARY_INFO.CODENO,D_DETAIL_ACCOUNT.CLINICRECIPEID,'true' as PITCHON,TRANSNUMBER,UPLOADTIME,BALANCESTATE,BALANCEDATE,BALANCEOPERATOR,INVOICEDATE,INVOICEOPERATOR,S_MEDORD_MAIN.MEDORDNAME " +
                         " FROM T_OFFICE A,T_OFFICE B,D_DETAIL_ACCOUNT left join S_MEDORD_MAIN on D_DETAIL_ACCOUNT.UNITECODE = S_MEDORD_MAIN.MEDORDID,D_SUMMARY_INFO,T_USERS,T_CLINICINVOICEITEM " +// 左连接，针对外购药品
                         " WHERE D_DETAIL_ACCOUNT.INVOICEID=:INVOICEID AND D_DETAIL_ACCOUNT.ITEMID=D_SUMMARY_INFO.ITEMID AND D_DETAIL_ACCOUNT.CANCELMARK=0 " + //收费员非退费状态
                         " AND A.OFFICEID = D_DETAIL_ACCOUNT.EXECOFFICEID AND T_USERS.USERID = D_DETAIL_ACCOUNT.DOCTORID and B.OFFICEID = D_DETAIL_ACCOUNT.REGISTEROFFICEID AND T_CLINICINVOICEITEM.INVOICEID = D_SUMMARY_INFO.CLINICINVOICEID ORDER BY ITEMID";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":INVOICEID", strCustom);
                // OLDORDERID is not in the select list, so it has to be a column of the
                // DetailAccountData table for the assignments below to work.
                data.ExecuteDataset(strSql, parameters, deData, "D_DETAIL_ACCOUNT");
                int count = 0;
                foreach (DataRow dr in deData.Tables[0].Rows)
                {
                    // Each row gets its 0-based position in ITEMID order. Three lines get 0, 1 and
                    // 2.
                    dr["OLDORDERID"] = count;
                    count = count + 1;
                }
                return deData;

            }
            catch (Exception e)
            {
                // Any failure, including a SQL error, is rethrown as LogonException with the
                // original as the inner exception.
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 根据诊号取出没有结账的费用明细账
        /// </summary>
        /// <param name="diagnoseID">诊号</param>
        /// <returns>费用明细账数据集</returns>
        public DetailAccountData QueryDetailAccountNoCheckoutByDiagnoseID(string diagnoseID)
        {
            string strSql = "";
            DetailAccountData deData = new DetailAccountData();
            try
            {
                // Same projection as the invoice query, but lines are selected by diagnose ID and
                // limited to BALANCESTATE = 0. It omits INVOICEDATE and INVOICEOPERATOR and has no
                // ORDER BY.
                strSql = " SELECT ESCAPECHARGEMARK,A.OFFICE,'0'As ORDERID,D_DETAIL_ACCOUNT.DETAILACCOUNTID,D_DETAIL_ACCOUNT.INVOICEID,  D_DETAIL_ACCOUNT.ITEMID,D_SUMMARY_INFO.CHARGEITEM, D_SUMMARY_INFO.UNIT,D_DETAIL_ACCOUNT.AMOUNT,  D_DETAIL_ACCOUNT.AMOUNT As EXISTINGAMOUNT, D_DETAIL_ACCOUNT.MONEY ,D_DETAIL_ACCOUNT.MONEY AS OLDMONEY,D_DETAIL_ACCOUNT.DIAGNOSEID,  D_DETAIL_ACCOUNT.UNITPRICE,D_DETAIL_ACCOUNT.OPERATEDATE,D_DETAIL_ACCOUNT.OPERATORID,  D_DETAIL_ACCOUNT.OVERTYPE,D_DETAIL_ACCOUNT.BILLFEE,D_DETAIL_ACCOUNT.SELFMONEY,D_DETAIL_ACCOUNT.SELFMONEY as OLDSELFMONEY,D_DETAIL_ACCOUNT.REGISTERID,  D_DETAIL_ACCOUNT.CARDID, D_DETAIL_ACCOUNT.EXECOFFICEID,D_DETAIL_ACCOUNT.BALANCEMARK,D_DETAIL_ACCOUNT.OPERATEORDERID,  D_DETAIL_ACCOUNT.UNITECODE, D_DETAIL_ACCOUNT.BALANCEMODE,D_DETAIL_ACCOUNT.ACCOUNTDEFRAY,D_DETAIL_ACCOUNT.DISCOUNTDEFRAY,  D_DETAIL_ACCOUNT.CASHDEFRAY,D_DETAIL_ACCOUNT.CANCELMARK,D_DETAIL_ACCOUNT.REGISTEROFFICEID,D_DETAIL_ACCOUNT.DOCTORID,T_USERS.USERNAME AS DOCTOR,T_USERS.CODENO AS DOCTORCODENO,B.OFFICE AS REGISTEROFFICE,  D_SUMMARY_INFO.SUMMARY, D_DETAIL_ACCOUNT.ECIPENUM,D_DETAIL_ACCOUNT.SICKTYPEID,D_DETAIL_ACCOUNT.MEDICARETYPE,T_CLINICINVOICEITEM.INVOICEITEM,D_SUMMARY_INFO.CODENO,D_DETAIL_ACCOUNT.CLINICRECIPEID,'TRUE' AS PITCHON,UPLOADTIME, TRANSNUMBER,BALANCEOPERATOR, BALANCEDATE, BALANCESTATE,S_MEDORD_MAIN.MEDORDNAME  " +
                          " FROM T_OFFICE A,T_OFFICE B,D_SUMMARY_INFO,T_USERS,T_CLINICINVOICEITEM,D_DETAIL_ACCOUNT LEFT JOIN S_MEDORD_MAIN ON D_DETAIL_ACCOUNT.UNITECODE = S_MEDORD_MAIN.MEDORDID " + // 针对外购药品
                          " WHERE D_DETAIL_ACCOUNT.DIAGNOSEID=:DIAGNOSEID AND D_DETAIL_ACCOUNT.ITEMID=D_SUMMARY_INFO.ITEMID AND D_DETAIL_ACCOUNT.CANCELMARK=0 " + //收费员非退费状态
                          " AND A.OFFICEID = D_DETAIL_ACCOUNT.EXECOFFICEID AND T_USERS.USERID = D_DETAIL_ACCOUNT.DOCTORID and B.OFFICEID = D_DETAIL_ACCOUNT.REGISTEROFFICEID AND T_CLINICINVOICEITEM.INVOICEID = D_SUMMARY_INFO.CLINICINVOICEID AND BALANCESTATE = 0";//未结账状态
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":DIAGNOSEID", diagnoseID);
                data.ExecuteDataset(strSql, parameters, deData, "D_DETAIL_ACCOUNT");
                int count = 0;
                foreach (DataRow dr in deData.Tables[0].Rows)
                {
                    // Because the SQL has no ORDER BY, these positions follow whatever order the
                    // database returns.
                    dr["OLDORDERID"] = count;
                    count = count + 1;
                }
                return deData;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 按发票号、操作员获取费用明细账信息
        /// </summary>
        /// <param name="InvoiceID">发票号</param>
        /// <param name="OperatorID">操作员</param>
        /// <returns>费用明细账数据集</returns>
        public DetailAccountData QueryDetailAccountByInvoice(string InvoiceID, string OperatorID)
        {
            string strSql = "";
            DetailAccountData deData = new DetailAccountData();
            try
            {
                // A narrower projection with no office, doctor or invoice-item joins and no OLD*
                // copy columns. A line must match both the invoice and the operator.
                strSql = "SELECT '0'As ORDERID,D_DETAIL_ACCOUNT.DETAILACCOUNTID,D_DETAIL_ACCOUNT.INVOICEID,D_DETAIL_ACCOUNT.ITEMID,D_SUMMARY_INFO.CHARGEITEM, D_SUMMARY_INFO.UNIT,D_DETAIL_ACCOUNT.AMOUNT,D_DETAIL_ACCOUNT.AMOUNT As EXISTINGAMOUNT, D_DETAIL_ACCOUNT.MONEY , D_DETAIL_ACCOUNT.DIAGNOSEID,D_DETAIL_ACCOUNT.UNITPRICE,D_DETAIL_ACCOUNT.OPERATEDATE,D_DETAIL_ACCOUNT.OPERATORID, D_DETAIL_ACCOUNT.OVERTYPE,D_DETAIL_ACCOUNT.BILLFEE,D_DETAIL_ACCOUNT.SELFMONEY,D_DETAIL_ACCOUNT.REGISTERID,D_DETAIL_ACCOUNT.CARDID, D_DETAIL_ACCOUNT.EXECOFFICEID,D_DETAIL_ACCOUNT.BALANCEMARK,D_DETAIL_ACCOUNT.OPERATEORDERID,D_DETAIL_ACCOUNT.UNITECODE, D_DETAIL_ACCOUNT.BALANCEMODE,D_DETAIL_ACCOUNT.ACCOUNTDEFRAY,D_DETAIL_ACCOUNT.DISCOUNTDEFRAY,D_DETAIL_ACCOUNT.CASHDEFRAY, D_DETAIL_ACCOUNT.CANCELMARK,D_DETAIL_ACCOUNT.REGISTEROFFICEID,D_DETAIL_ACCOUNT.DOCTORID,D_SUMMARY_INFO.SUMMARY,D_DETAIL_ACCOUNT.CLINICRECIPEID  " +
                         " FROM D_DETAIL_ACCOUNT,D_SUMMARY_INFO WHERE INVOICEID=:INVOICEID AND OPERATORID = :OPERATORID AND D_DETAIL_ACCOUNT.ITEMID=D_SUMMARY_INFO.ITEMID " + //收费员非退费状态
                         "AND D_DETAIL_ACCOUNT.CANCELMARK=0";
                QueryParameterCollection parameters = new QueryParameterCollection(2);
                parameters.Add(":INVOICEID", InvoiceID);
                parameters.Add(":OPERATORID", OperatorID);
                // Unlike the single-argument overload, this one leaves OLDORDERID unset.
                data.ExecuteDataset(strSql, parameters, deData, "D_DETAIL_ACCOUNT");
                return deData;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 根据收费人获取费用明细账信息
        /// </summary>
        /// <returns>费用明细账数据集</returns>
        public DataSet FindAllByOperatorID(string OperatorID)
        {
            try
            {
                // SELECT * with no CANCELMARK filter, so cancelled lines are included, newest
                // first.
                string strSql = "SELECT * FROM D_DETAIL_ACCOUNT WHERE OPERATORID = :OPERATORID ORDER BY OPERATEDATE DESC";
                DetailAccountData deData = new DetailAccountData();
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":OPERATORID", OperatorID);
                data.ExecuteDataset(strSql, parameters, deData, "D_DETAIL_ACCOUNT");
                return deData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 删除挂起记录 
        /// </summary>
        public void DeleteHangData(string hangId)
        {
            string strSql = string.Empty;
            try
            {

                //删除病人挂起记录
                QueryParameterCollection param = new QueryParameterCollection(1);
                // The one parameter collection is reused by all three deletes, since each
                // statement binds only :HANGID.
                param.Add(":HANGID", hangId);
                strSql = "DELETE FROM D_PATIENT_INFO_HANG WHERE HANGID=:HANGID ";
                // The three deletes run as separate statements in this order. If one throws, the
                // later ones are skipped and the error is wrapped.
                data.ExecuteNonQuery(strSql, param);

                //删除费用明细挂起账记录
                strSql = "DELETE FROM D_DETAIL_ACCOUNT_HANG WHERE HANGID=:HANGID ";
                data.ExecuteNonQuery(strSql, param);

                //删除处方药品用量信息挂起账
                strSql = "DELETE FROM D_ECIPE_MEDICINE_HANG WHERE HANGID=:HANGID ";
                data.ExecuteNonQuery(strSql, param);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Posts the dispensed rows in entityData.Tables[0] to today's business ledger. Each row
        /// needs DRUGSTOREID, LEECHDOMNO, BATCHSERIAL, LEECHDOMAMOUNT and the BUYPRICE,
        /// WHOLESALEPRICE and RETAILPRICE values.
        /// </summary>
        public void UpdataStorageMidst(EcipeDetailData entityData)
        {
            // Captured once, so every ledger row touched in this call gets the same ENDTIME and,
            // when inserted, the same UPTIME.
            System.DateTime _TIME = System.DateTime.Now;
            QueryParameterCollection parameters = null;
            try
            {

                // The ledger period key is today's date as text in yyyy-MM-dd form, so all calls
                // on one day hit the same period.
                string _PERIOD = DateTime.Today.ToString("yyyy-MM-dd");
                parameters = new QueryParameterCollection();
                BusinessMidstDAO busMidDao = new BusinessMidstDAO(this.data);
                BusinessMidstData busMidData = new BusinessMidstData();
                CodexChildDAO codexChildDAO = new CodexChildDAO(data);
                DataRow dr = null;

                int ratio;

                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    // Buy and wholesale money divide the amount by this ratio before multiplying
                    // by the price, while retail money uses the raw amount. Example: ratio 10,
                    // amount 25, buy price 4 and retail price 0.5 add 25/10*4 = 10 and 25*0.5 =
                    // 12.5. A ratio of 0 throws DivideByZeroException, which ends up wrapped in
                    // LogonException.
                    ratio = codexChildDAO.GetChangeRatio(row["LEECHDOMNO"].ToString());
                    // This clears the object left from the previous iteration before the reference
                    // is replaced with a fresh lookup result.
                    busMidData.Tables[0].Clear();
                    busMidData = (BusinessMidstData)busMidDao.FindBusinessMidst(_PERIOD, row["DRUGSTOREID"].ToString(), row["LEECHDOMNO"].ToString(), row["BATCHSERIAL"].ToString());

                    // A ledger row already exists for this period, store, drug and batch. Only the
                    // first match is used, and this item's outflow is added onto it.
                    if (busMidData.Tables[0].Rows.Count > 0)//存在
                    {
                        dr = busMidData.Tables[0].Rows[0];
                        dr.BeginEdit();
                        dr["OUTAMOUNT"] = Convert.ToDecimal(dr["OUTAMOUNT"]) + Convert.ToDecimal(row["LEECHDOMAMOUNT"]);
                        // Decimal division keeps fractions, so 25/10 is 2.5 rather than 2.
                        dr["OUTBUYMONEY"] = Convert.ToDecimal(dr["OUTBUYMONEY"]) + (Convert.ToDecimal(row["LEECHDOMAMOUNT"]) / ratio) * Convert.ToDecimal(row["BUYPRICE"]);
                        dr["OUTWHOLESALEMONEY"] = Convert.ToDecimal(dr["OUTWHOLESALEMONEY"]) + (Convert.ToDecimal(row["LEECHDOMAMOUNT"]) / ratio) * Convert.ToDecimal(row["WHOLESALEPRICE"]);
                        dr["OUTRETAILMONEY"] = Convert.ToDecimal(dr["OUTRETAILMONEY"]) + Convert.ToDecimal(row["LEECHDOMAMOUNT"]) * Convert.ToDecimal(row["RETAILPRICE"]);
                        dr["ENDTIME"] = _TIME;
                        dr.EndEdit();
                        // Each matched row is written back immediately, so a later row for the
                        // same drug and batch finds the updated totals.
                        busMidDao.updateEntity(busMidData);
                    }
                    else//不存在
                    {
                        // No ledger row exists yet for today, so the opening amount is built from
                        // the current storage quantity of this batch.
                        string cmdTextA = "SELECT AMOUNT FROM T_LISTDRUG_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO AND DRUGSTOREID=:OFFICEID AND BATCHSERIAL=:BATCHSERIAL";
                        // The parameter collection is shared across iterations and must be emptied
                        // before rebinding.
                        parameters.Clear();
                        parameters.Add(":OFFICEID", row["DRUGSTOREID"]);
                        parameters.Add(":LEECHDOMNO", row["LEECHDOMNO"]);
                        parameters.Add(":BATCHSERIAL", row["BATCHSERIAL"]);
                        // If no storage row is found, ExecuteScalar returns null, and
                        // Convert.ToInt32 turns that into 0.
                        int storageAmount = Convert.ToInt32(data.ExecuteScalar(cmdTextA, parameters));
                        // The opening amount is current storage plus this row's amount. Example:
                        // storage 75 and amount 25 give UPAMOUNT 100.
                        storageAmount += Convert.ToInt32(row["LEECHDOMAMOUNT"]);
                        // Emptied so that insertEntity receives only the new row built below.
                        busMidData.Tables[0].Clear();
                        dr = busMidData.Tables[0].NewRow();


                        dr["PERIOD"] = _PERIOD;
                        dr["OFFICEID"] = row["DRUGSTOREID"];
                        dr["LEECHDOMNO"] = row["LEECHDOMNO"];
                        dr["BATCHSERIAL"] = row["BATCHSERIAL"];
                        dr["BUYPRICE"] = row["BUYPRICE"];
                        dr["WHOLESALEPRICE"] = row["WHOLESALEPRICE"];
                        dr["RETAILPRICE"] = row["RETAILPRICE"];


                        dr["UPAMOUNT"] = storageAmount;
                        // The opening money uses the same ratio rule as the outflow. Example: 100
                        // units, ratio 10 and buy price 4 give UPBUYMONEY 40.
                        dr["UPBUYMONEY"] = ((decimal)storageAmount / ratio) * Convert.ToDecimal(row["BUYPRICE"]);
                        dr["UPWHOLESALEMONEY"] = ((decimal)storageAmount / ratio) * Convert.ToDecimal(row["WHOLESALEPRICE"]);
                        dr["UPRETAILMONEY"] = (decimal)storageAmount * Convert.ToDecimal(row["RETAILPRICE"]);
                        // Every movement category other than outflow starts at zero on a new
                        // ledger row.
                        dr["INAMOUNT"] = 0;
                        dr["INBUYMONEY"] = 0;
                        dr["INWHOLESALEMONEY"] = 0;
                        dr["INRETAILMONEY"] = 0;
                        // The first outflow of the day is this row's amount, priced the same way
                        // as in the update branch.
                        dr["OUTAMOUNT"] = row["LEECHDOMAMOUNT"];
                        dr["OUTBUYMONEY"] = (Convert.ToDecimal(row["LEECHDOMAMOUNT"]) / ratio) * Convert.ToDecimal(row["BUYPRICE"]);
                        dr["OUTWHOLESALEMONEY"] = (Convert.ToDecimal(row["LEECHDOMAMOUNT"]) / ratio) * Convert.ToDecimal(row["WHOLESALEPRICE"]);
                        dr["OUTRETAILMONEY"] = Convert.ToDecimal(row["LEECHDOMAMOUNT"]) * Convert.ToDecimal(row["RETAILPRICE"]);
                        dr["DISCARDAMOUNT"] = 0;
                        dr["DISCARDBUYMONEY"] = 0;
                        dr["DISCARDWHOLESALEMONEY"] = 0;
                        dr["DISCARDRETAILMONEY"] = 0;
                        dr["WITHDRAWINAMOUNT"] = 0;
                        dr["WITHDRAWINBUYMONEY"] = 0;
                        dr["WITHDRAWINWHOLESALEMONEY"] = 0;
                        dr["WITHDRAWINRETAILMONEY"] = 0;
                        dr["WITHDRAWOUTAMOUNT"] = 0;
                        dr["WITHDRAWOUTBUYMONEY"] = 0;
                        dr["WITHDRAWOUTWHOLESALEMONEY"] = 0;
                        dr["WITHDRAWOUTRETAILMONEY"] = 0;
                        dr["MOVEINAMOUNT"] = 0;
                        dr["MOVEINBUYMONEY"] = 0;
                        dr["MOVEINWHOLESALEMONEY"] = 0;
                        dr["MOVEINRETAILMONEY"] = 0;
                        dr["MOVEOUTAMOUNT"] = 0;
                        dr["MOVEOUTBUYMONEY"] = 0;
                        dr["MOVEOUTWHOLESALEMONEY"] = 0;
                        dr["MOVEOUTRETAILMONEY"] = 0;
                        dr["ADJUSTAMOUNT"] = 0;
                        dr["ADJUSTBUYMONEY"] = 0;
                        dr["ADJUSTWHOLESALEMONEY"] = 0;
                        dr["ADJUSTRETAILMONEY"] = 0;
                        dr["ADJUSTPRICEAMOUNT"] = 0;
                        dr["ADJUSTPRICEBUYMONEY"] = 0;
                        dr["ADJUSTPRICEWHOLESALEMONEY"] = 0;
                        dr["ADJUSTPRICERETAILMONEY"] = 0;
                        dr["DOWMAMOUNT"] = 0;
                        dr["DOWMBUYMONEY"] = 0;
                        dr["DOWNWHOLESALEMONEY"] = 0;
                        dr["DOWNRETAILMONEY"] = 0;
                        dr["UPTIME"] = _TIME;
                        dr["ENDTIME"] = _TIME;

                        busMidData.Tables[0].Rows.Add(dr);
                        // Inserts happen one row at a time, so a second dispensed row for the same
                        // batch takes the update branch on its next lookup.
                        busMidDao.insertEntity(busMidData);
                    }
                }


            }
            catch (Exception e)
            {
                // Any failure, including a bad ratio, a lookup error or an insert error, is
                // rethrown as LogonException. Rows already updated or inserted before that point
                // are not rolled back here.
                throw new LogonException(e.Message, e);
            }
        }
    }
}
