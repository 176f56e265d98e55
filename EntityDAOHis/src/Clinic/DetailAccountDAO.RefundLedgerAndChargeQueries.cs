/*
 * Reads and updates outpatient charge records through the class's data object.
 * UpdataStorageMidstRefund walks refunded prescription rows. For each drug store, drug and batch
 * it either adds the refund to today's business-midst row or inserts a new row whose opening
 * balance comes from current storage. The other methods each run one parameterized SELECT over
 * D_DETAIL_ACCOUNT, joined as needed to patient, office, summary, operator and medicine tables,
 * and return a DataSet, a count or a string. Every method catches any exception and rethrows it as
 * LogonException, keeping the original message and the original exception as inner exception, so
 * callers see one exception type whatever failed.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Clinic;
using EntityData.His.Common;
using EntityDAO.His.Common;

namespace EntityDAO.His.Clinic
{
    public partial class DetailAccountDAO : IEntityDAO
    {
        /// <summary>
        /// Posts refunds into the daily business-midst table one entity row at a time. Each row of
        /// entityData.Tables[0] must carry DRUGSTOREID, LEECHDOMNO, BATCHSERIAL, LEECHDOMAMOUNT,
        /// BUYPRICE, WHOLESALEPRICE and RETAILPRICE. The period key is today's date, so all of a
        /// day's refunds gather in one midst row per store, drug and batch. Each row is saved by
        /// its own updateEntity or insertEntity call before the next row is read.
        /// </summary>
        public void UpdataStorageMidstRefund(EcipeDetailData entityData)
        {
            string selectSql;
            int upAmount, cr;
            QueryParameterCollection param = null;
            // Taken once before the loop, so every midst row touched in this call gets the same
            // ENDTIME, and new rows the same UPTIME.
            DateTime upTime = DateTime.Now;
            try
            {
                // The yyyy-MM-dd text is both the lookup key and the PERIOD of new rows; a call
                // that runs past midnight keeps the date it started with.
                string sDate = System.DateTime.Today.ToString("yyyy-MM-dd");
                // One parameter collection serves every storage query in the loop and is cleared
                // before each use.
                param = new QueryParameterCollection();
                BusinessMidstDAO bisObj = new BusinessMidstDAO(data);
                BusinessMidstData bisData = new BusinessMidstData();
                CodexChildDAO ccd = new CodexChildDAO(data);
                DataRow bisRow = null;
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    // Conversion ratio for this drug. Buy and wholesale money below divide the
                    // amount by it, so a ratio of 0 throws DivideByZeroException, which reaches
                    // the caller as LogonException.
                    cr = ccd.GetChangeRatio(row["LEECHDOMNO"].ToString());
                    bisData.Tables[0].Clear();
                    // The lookup replaces bisData with whatever is stored for this period, store,
                    // drug and batch; the Clear just before only empties the table left from the
                    // previous row.
                    bisData = (BusinessMidstData)bisObj.FindBusinessMidst(sDate, row["DRUGSTOREID"].ToString(), row["LEECHDOMNO"].ToString(), row["BATCHSERIAL"].ToString());
                    if (bisData.Tables[0].Rows.Count > 0)
                    {
                        // Only the first returned row is changed; the refund is added onto its
                        // withdrawal-in columns.
                        bisRow = bisData.Tables[0].Rows[0];
                        bisRow.BeginEdit();
                        bisRow["WITHDRAWINAMOUNT"] = Convert.ToDecimal(bisRow["WITHDRAWINAMOUNT"]) + Convert.ToDecimal(row["LEECHDOMAMOUNT"]);
                        // Buy money grows by amount / ratio × buy price. Example: amount 20, ratio
                        // 10 and buy price 3.5 add 20 / 10 × 3.5 = 7 to the stored total;
                        // wholesale money follows the same formula.
                        bisRow["WITHDRAWINBUYMONEY"] = Convert.ToDecimal(bisRow["WITHDRAWINBUYMONEY"]) + Convert.ToDecimal(row["LEECHDOMAMOUNT"]) / cr * Convert.ToDecimal(row["BUYPRICE"]);
                        bisRow["WITHDRAWINWHOLESALEMONEY"] = Convert.ToDecimal(bisRow["WITHDRAWINWHOLESALEMONEY"]) + Convert.ToDecimal(row["LEECHDOMAMOUNT"]) / cr * Convert.ToDecimal(row["WHOLESALEPRICE"]);
                        // Retail money is not divided by the ratio: amount 20 at retail price 0.5
                        // adds 20 × 0.5 = 10.
                        bisRow["WITHDRAWINRETAILMONEY"] = Convert.ToDecimal(bisRow["WITHDRAWINRETAILMONEY"]) + Convert.ToDecimal(row["LEECHDOMAMOUNT"]) * Convert.ToDecimal(row["RETAILPRICE"]);
                        //检查业务中间表中当日数据如果存在则追加,否则添加
                        bisRow["ENDTIME"] = upTime;//更新时间
                        // EndEdit commits the edits in the DataSet; updateEntity then writes the
                        // whole bisData table back.
                        bisRow.EndEdit();
                        bisObj.updateEntity(bisData);
                    }
                    else
                    {
                        // No midst row exists yet for today, so the current storage AMOUNT for
                        // this store, drug and batch is read to derive the opening balance.
                        selectSql = "SELECT AMOUNT FROM T_LISTDRUG_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO AND DRUGSTOREID=:OFFICEID AND BATCHSERIAL=:BATCHSERIAL";
                        param.Clear();
                        param.Add(":OFFICEID", row["DRUGSTOREID"]);
                        param.Add(":LEECHDOMNO", row["LEECHDOMNO"]);
                        param.Add(":BATCHSERIAL", row["BATCHSERIAL"]);
                        upAmount = Convert.ToInt32(data.ExecuteScalar(selectSql, param));
                        // The opening balance is storage minus this refund's amount: storage 120
                        // and a refund of 20 give UPAMOUNT 100.
                        upAmount -= Convert.ToInt32(row["LEECHDOMAMOUNT"]);

                        // Clear leaves the new row as the only row in the table handed to
                        // insertEntity; NewRow takes that table's column layout.
                        bisData.Tables[0].Clear();
                        bisRow = bisData.Tables[0].NewRow();
                        bisRow["PERIOD"] = sDate;
                        bisRow["OFFICEID"] = row["DRUGSTOREID"];
                        bisRow["LEECHDOMNO"] = row["LEECHDOMNO"];
                        bisRow["BATCHSERIAL"] = row["BATCHSERIAL"];
                        bisRow["BUYPRICE"] = row["BUYPRICE"];
                        bisRow["WHOLESALEPRICE"] = row["WHOLESALEPRICE"];
                        bisRow["RETAILPRICE"] = row["RETAILPRICE"];
                        //上期结存
                        bisRow["UPAMOUNT"] = upAmount;
                        // Opening money follows the same rule as the refund. Buy and wholesale use
                        // UPAMOUNT / ratio; retail uses UPAMOUNT itself. With UPAMOUNT 100, ratio
                        // 10 and buy price 3.5, UPBUYMONEY is 35.
                        bisRow["UPBUYMONEY"] = (Convert.ToDecimal(upAmount) / cr) * Convert.ToDecimal(row["BUYPRICE"]);
                        bisRow["UPWHOLESALEMONEY"] = (Convert.ToDecimal(upAmount) / cr) * Convert.ToDecimal(row["WHOLESALEPRICE"]);
                        bisRow["UPRETAILMONEY"] = (upAmount) * Convert.ToDecimal(row["RETAILPRICE"]);
                        //本期入库
                        bisRow["INAMOUNT"] = 0;
                        bisRow["INBUYMONEY"] = 0;
                        bisRow["INWHOLESALEMONEY"] = 0;
                        bisRow["INRETAILMONEY"] = 0;
                        //门诊发药 为处方药物分类而设
                        bisRow["OUTAMOUNT"] = 0;
                        bisRow["OUTBUYMONEY"] = 0;
                        bisRow["OUTWHOLESALEMONEY"] = 0;
                        bisRow["OUTRETAILMONEY"] = 0;
                        //损坏报废
                        bisRow["DISCARDAMOUNT"] = 0;
                        bisRow["DISCARDBUYMONEY"] = 0;
                        bisRow["DISCARDWHOLESALEMONEY"] = 0;
                        bisRow["DISCARDRETAILMONEY"] = 0;
                        //医疗退库
                        bisRow["WITHDRAWINAMOUNT"] = row["LEECHDOMAMOUNT"];
                        // The refund itself becomes the day's first withdrawal-in entry, priced
                        // exactly as in the update branch.
                        bisRow["WITHDRAWINBUYMONEY"] = Convert.ToDecimal(row["LEECHDOMAMOUNT"]) / cr * Convert.ToDecimal(row["BUYPRICE"]);
                        bisRow["WITHDRAWINWHOLESALEMONEY"] = Convert.ToDecimal(row["LEECHDOMAMOUNT"]) / cr * Convert.ToDecimal(row["WHOLESALEPRICE"]);
                        bisRow["WITHDRAWINRETAILMONEY"] = Convert.ToDecimal(row["LEECHDOMAMOUNT"]) * Convert.ToDecimal(row["RETAILPRICE"]);
                        // Every movement bucket other than withdrawal-in starts at zero, like the
                        // in-stock, dispensing and discard buckets above.
                        bisRow["WITHDRAWOUTAMOUNT"] = 0;
                        bisRow["WITHDRAWOUTBUYMONEY"] = 0;
                        bisRow["WITHDRAWOUTWHOLESALEMONEY"] = 0;
                        bisRow["WITHDRAWOUTRETAILMONEY"] = 0;
                        //其他配入
                        bisRow["MOVEINAMOUNT"] = 0;
                        bisRow["MOVEINBUYMONEY"] = 0;
                        bisRow["MOVEINWHOLESALEMONEY"] = 0;
                        bisRow["MOVEINRETAILMONEY"] = 0;
                        //其他配出
                        bisRow["MOVEOUTAMOUNT"] = 0;
                        bisRow["MOVEOUTBUYMONEY"] = 0;
                        bisRow["MOVEOUTWHOLESALEMONEY"] = 0;
                        bisRow["MOVEOUTRETAILMONEY"] = 0;
                        //库存调整
                        bisRow["ADJUSTAMOUNT"] = 0;
                        bisRow["ADJUSTBUYMONEY"] = 0;
                        bisRow["ADJUSTWHOLESALEMONEY"] = 0;
                        bisRow["ADJUSTRETAILMONEY"] = 0;
                        //调价
                        bisRow["ADJUSTPRICEAMOUNT"] = 0;
                        bisRow["ADJUSTPRICEBUYMONEY"] = 0;
                        bisRow["ADJUSTPRICEWHOLESALEMONEY"] = 0;
                        bisRow["ADJUSTPRICERETAILMONEY"] = 0;
                        //盘点
                        bisRow["DOWMAMOUNT"] = 0;
                        bisRow["DOWMBUYMONEY"] = 0;
                        bisRow["DOWNWHOLESALEMONEY"] = 0;
                        bisRow["DOWNRETAILMONEY"] = 0;
                        // Both timestamps start at the call's time; the update branch of a later
                        // call moves only ENDTIME.
                        bisRow["UPTIME"] = upTime;
                        bisRow["ENDTIME"] = upTime;
                        // The row has to be in the table before insertEntity, which receives the
                        // whole bisData.
                        bisData.Tables[0].Rows.Add(bisRow);
                        bisObj.insertEntity(bisData);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 取得清单表中最早的一次收费时间
        /// </summary>
        /// <returns>最早一次的收费时间string</returns>
        public string GetFirstChargeTime()
        {
            try
            {
                // Takes the earliest OPERATEDATE across charge details and registrations. UNION
                // ALL keeps duplicates, which MIN ignores anyway, and needs no de-duplication
                // step.
                string sqlCommand = " SELECT MIN(OPERATEDATE) FROM (" +
                                    " SELECT OPERATEDATE FROM D_DETAIL_ACCOUNT" +
                                    " UNION ALL" +
                                    " SELECT OPERATEDATE FROM T_REGISTER_INFO) T ";
                // The scalar is turned into text with ToString and trimmed, so callers get a
                // string rather than a DateTime and must parse it themselves.
                string firstDate = data.ExecuteScalar(sqlCommand).ToString().Trim();
                return firstDate;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取门诊电子票项目
        /// </summary>
        public DataSet GetClinicInvoiceItem(string strInvoiceNum)
        {
            DataSet ds = new DataSet();
            try
            {
                // Sums SELFMONEY per invoice, invoice item and doctor. Two detail rows of 5 and 7
                // under the same item and doctor collapse into one row of 12, while the same item
                // billed by two doctors gives two rows. The inner joins drop detail rows whose
                // item, invoice item or doctor has no match.
                string sql = "SELECT A.INVOICEID,C.INVOICEITEM,SUM(A.SELFMONEY) AS SELFMONEY ,D.USERNAME AS DOCTOR, C.INVOICEID AS INVOICEITEMID "+
                            " FROM D_DETAIL_ACCOUNT A,D_SUMMARY_INFO B,T_CLINICINVOICEITEM C,T_USERS D "+
                            " WHERE A.ITEMID=B.ITEMID AND B.CLINICINVOICEID=C.INVOICEID AND A.INVOICEID=:INVOICEID "+
                            " AND D.USERID=A.DOCTORID GROUP BY A.INVOICEID,D.USERNAME, C.INVOICEID,C.INVOICEITEM "+
                            " ORDER BY A.INVOICEID ";
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add(":INVOICEID",strInvoiceNum);
                data.ExecuteDataset(sql, param, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet GetMinChargeDate(DateTime Operatedate)
        {
            string strSql = "";
            QueryParameterCollection param = new QueryParameterCollection(1);
            DataSet ds = new DataSet();
            try
            {
                // Only charges strictly later than Operatedate count, so one at exactly that
                // instant is skipped. MIN over no rows still returns one row, with a null
                // OPERATEDATE, so an empty result shows up as DBNull rather than as an empty
                // table.
                strSql = "SELECT Min(OPERATEDATE) AS OPERATEDATE FROM D_DETAIL_ACCOUNT WHERE OPERATEDATE > :OPERATEDATE ";
                param.Add(":OPERATEDATE", Operatedate);
                data.ExecuteDataset(strSql, param, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 专科特殊检验
        /// </summary>
        public DataSet GetEspecialCheck(string DetailAccountID)
        {
            DataSet ds = new DataSet();
            try
            {
                // The ITEMID comes from a scalar subquery on the detail row. An id with no detail
                // row yields an empty table; an id matching several detail rows makes the database
                // reject the subquery.
                string sql = "select ESPECIALCHECK from D_SUMMARY_INFO where ITEMID = " +
                    " (select ITEMID from D_DETAIL_ACCOUNT where DETAILACCOUNTID =:DETAILACCOUNTID)";

                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add(":DETAILACCOUNTID", DetailAccountID);
                data.ExecuteDataset(sql, param, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet GetExamEspecialCheck(string ITEMID)
        {
            DataSet ds = new DataSet();
            try
            {
                // Reads the same column as GetEspecialCheck, but by item ID directly instead of
                // through a detail row.
                string sql = "select ESPECIALCHECK from D_SUMMARY_INFO where ITEMID =:ITEMID ";
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add(":ITEMID", ITEMID);
                data.ExecuteDataset(sql, param, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据清单ID查找清单信息
        /// </summary>
        /// <param name="detailId">清单ID</param>
        /// <param name="cancelMark">作废标志</param>
        /// <returns>清单数据集</returns>
        public DataSet FindDetailAccountInfo(string detailId, int cancelMark)
        {
            DetailAccountData detailAccountData = new DetailAccountData();
            try
            {
                QueryParameterCollection param = new QueryParameterCollection(2);
                // Both the id and the cancel mark must match. The typed DetailAccountData is
                // filled into its D_DETAIL_ACCOUNT table, so callers can cast the returned DataSet
                // back to DetailAccountData.
                string sql = "SELECT * FROM D_DETAIL_ACCOUNT WHERE DETAILACCOUNTID = :DETAILACCOUNTID AND CANCELMARK = :CANCELMARK";
                param.Add(":DETAILACCOUNTID", detailId);
                param.Add(":CANCELMARK", cancelMark);
                data.ExecuteDataset(sql, param, detailAccountData, "D_DETAIL_ACCOUNT");
                return detailAccountData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 统计工作量
        /// </summary>
        public int FindWorkCount(string operatorID, DateTime startDate, DateTime endDate)
        {
            try
            {
                QueryParameterCollection param = new QueryParameterCollection(3);
                // BETWEEN includes both ends, and COUNT(DETAILACCOUNTID) counts only rows whose id
                // is not null. An endDate at midnight leaves out that day's later charges.
                string sql = "SELECT COUNT(DETAILACCOUNTID) FROM D_DETAIL_ACCOUNT WHERE OPERATORID = :OPERATORID AND OPERATEDATE BETWEEN :STARTDATE AND :ENDDATE";
                param.Add(":OPERATORID", operatorID);
                param.Add(":STARTDATE", startDate);
                param.Add(":ENDDATE", endDate);
                int workCount = Convert.ToInt32(data.ExecuteScalar(sql, param));
                return workCount;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据票据号查询病人基本信息
        /// </summary>
        /// <param name="invoiceId">票据号</param>
        /// <returns>病人基本信息数据集</returns>
        public DataSet FindDetailAccountPatientInfo(string invoiceId)
        {
            DataSet detailAccountDataSet = new DataSet();
            QueryParameterCollection param = new QueryParameterCollection();
            try
            {
                // The subquery must produce one diagnose ID. An invoice whose uncancelled details
                // span two diagnose IDs makes the database reject the query, and an invoice with
                // none returns an empty table.
                string sql = "SELECT T.* FROM T_PATIENT_INFO T WHERE T.DIAGNOSEID = " +
                           "(SELECT DISTINCT DIAGNOSEID FROM D_DETAIL_ACCOUNT WHERE INVOICEID = :INVOICEID AND CANCELMARK = 0)";
                param.Add(":INVOICEID", invoiceId);
                data.ExecuteDataset(sql, param, detailAccountDataSet);
                return detailAccountDataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询个人帐目记录
        /// </summary>
        /// <param name="operatorId">收费员ID</param>
        /// <param name="dateTime">日期</param>
        /// <returns>个人帐目记录数据集</returns>
        public DataSet FindOperatorAccountDetail(string operatorId, DateTime dateTime)
        {
            DataSet rtnDs = new DataSet();
            QueryParameterCollection param = new QueryParameterCollection();
            try
            {
                 // UNION ALL of two branches. The first covers prescribed medicines, labelled by
                 // SENDLEECHDOMMARK: 0 is not dispensed, anything else dispensed. The second
                 // covers charge items, excluding item IDs 01 to 04, with an empty LEECHDOMNO.
                 // Both exclude sick types 0006 and 0007, keep BALANCEDATE strictly after dateTime
                 // for this balance operator, and map CANCELMARK 0, 1 and any other value to
                 // normal, original ticket and refund, so cancelled and refund lines appear too.
                 // Grouping by DETAILACCOUNTID merges sums only within one detail.
                 string sql = "SELECT * FROM (SELECT A.LEECHDOMNO,E.PATIENTNAME,C.INVOICEID,C.BALANCEDATE AS OPERATEDATE,B.TRADENAME AS ITEMNAME, "+
                             " SUM(A.AMOUNT) AS AMOUNT,A.UNITPRICE,C.BALANCEOPERATOR AS OPERATORID,SUM(A.TOTALMONEY) AS MONEY,(CASE A.SENDLEECHDOMMARK WHEN 0 THEN '未发药' "+
                             " ELSE '已发药' END) AS SENDLEEMARK,(CASE A.CANCELMARK WHEN 0 THEN '正常' WHEN 1 THEN '原始票' ELSE '退费' END )AS RETURNCHARGEMARK, "+
                             " D.OPERATORNAME,A.DETAILACCOUNTID "+ 
                             " FROM D_ECIPE_MEDICINE A,T_CODEX_DETAIL B,D_DETAIL_ACCOUNT C, T_OPERATOR D,T_PATIENT_INFO E "+
                             " WHERE A.LEECHDOMNO=B.LEECHDOMDETAILNO  AND A.DIAGNOSEID=C.DIAGNOSEID  AND A.DETAILACCOUNTID=C.DETAILACCOUNTID  "+ 
                             " AND C.BALANCEOPERATOR=D.OPERATORID AND C.DIAGNOSEID=E.DIAGNOSEID  AND C.SICKTYPEID NOT IN ('0006','0007') AND C.BALANCEDATE > :DATETIME "+
                             " AND C.BALANCEOPERATOR = :OPERATORID GROUP BY A.LEECHDOMNO,E.PATIENTNAME,C.INVOICEID,C.BALANCEDATE,B.TRADENAME, "+
                             " A.UNITPRICE,C.BALANCEOPERATOR,(CASE A.SENDLEECHDOMMARK WHEN 0 THEN '未发药' ELSE '已发药' END),(CASE A.CANCELMARK "+
                             " WHEN 0 THEN '正常' WHEN 1 THEN '原始票' ELSE '退费' END ),D.OPERATORNAME,A.DETAILACCOUNTID"+
                             " UNION ALL "+
                             "  SELECT '' AS LEECHDOMNO,D.PATIENTNAME,A.INVOICEID,A.BALANCEDATE AS OPERATEDATE,B.CHARGEITEM AS ITEMNAME, "+
                             " SUM(A.AMOUNT) AS AMOUNT,B.UNITPRICE,A.BALANCEOPERATOR AS OPERATORID,SUM(A.MONEY) AS MONEY,'收费项目' AS SENDLEEMARK,(CASE A.CANCELMARK WHEN 0 THEN "+
                             " '正常' WHEN 1 THEN '原始票' ELSE '退费' END ) AS RETURNCHARGEMARK,C.OPERATORNAME,A.DETAILACCOUNTID FROM D_DETAIL_ACCOUNT A,D_SUMMARY_INFO B, "+
                            " T_OPERATOR C,T_PATIENT_INFO D WHERE A.ITEMID=B.ITEMID  AND A.ITEMID<>'01' AND A.ITEMID<>'02' AND A.ITEMID<>'03' AND A.ITEMID<>'04' AND "+
                            "A.BALANCEOPERATOR=C.OPERATORID  AND A.DIAGNOSEID=D.DIAGNOSEID AND A.SICKTYPEID NOT IN ('0006','0007') AND A.BALANCEDATE > :DATETIME AND A.BALANCEOPERATOR = :OPERATORID "+
                            " GROUP BY D.PATIENTNAME,A.INVOICEID,A.BALANCEDATE,B.CHARGEITEM, B.UNITPRICE,A.BALANCEOPERATOR,'收费项目',(CASE A.CANCELMARK WHEN 0 THEN '正常' "+
                            " WHEN 1 THEN '原始票' ELSE '退费' END),C.OPERATORNAME,A.DETAILACCOUNTID) G WHERE OPERATEDATE>:DATETIME AND OPERATORID = :OPERATORID ORDER BY INVOICEID";
                param.Add(":DATETIME", dateTime);
                param.Add(":OPERATORID", operatorId);
                data.ExecuteDataset(sql, param, rtnDs);
                return rtnDs;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 查询有出帐记录的操作人ID
        /// </summary>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>操作员数据集</returns>
        public DataSet FindOperatorIDByOperateDate(DateTime startDate, DateTime endDate)
        {
            try
            {
                string sql = string.Empty;
                DataSet rtnDs = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection();
                // Operators who charged or registered within the inclusive range. DISTINCT removes
                // the duplicates UNION ALL keeps, so each ID appears once.
                sql = "SELECT DISTINCT OPERATORID FROM " +
                        "(" +
                        " SELECT OPERATORID FROM D_DETAIL_ACCOUNT WHERE OPERATEDATE BETWEEN :STARTDATE AND :ENDDATE " +
                        " UNION ALL " +
                        " SELECT OPERATORID FROM T_REGISTER_INFO WHERE OPERATEDATE BETWEEN :STARTDATE AND :ENDDATE" +
                        ") T";
                param.Add(":STARTDATE", startDate);
                param.Add(":ENDDATE", endDate);
                data.ExecuteDataset(sql, param, rtnDs);
                return rtnDs;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindBarCode(string operatorDate, string diagnoseid, string strXm)
        {
            try
            {
                string sql = string.Empty;
                DataSet rtnDs = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection();
                // A non-empty diagnose ID takes priority over a patient name, and with both empty
                // every patient of that day is listed. A null diagnoseid is not equal to
                // string.Empty, so it also takes this first branch.
                if (diagnoseid != string.Empty)
                {
                    // Lab-linked charges only: uncancelled rows with an ECIPENUM that is neither
                    // null nor '0', a non-null LISITEM, and item IDs 01 to 04 excluded. GROUP BY
                    // folds identical lines, and the newest come first.
                    sql = "SELECT D_DETAIL_ACCOUNT.DIAGNOSEID,T_PATIENT_INFO.PATIENTNAME,T_OFFICE.OFFICE AS REGISTEROFFICE" +
                    ",D_DETAIL_ACCOUNT.ECIPENUM,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.LISITEM,D_DETAIL_ACCOUNT.OPERATEDATE " +
                    "FROM D_DETAIL_ACCOUNT,T_PATIENT_INFO ,D_SUMMARY_INFO,T_OFFICE " +
                    "WHERE D_DETAIL_ACCOUNT.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND D_DETAIL_ACCOUNT.ITEMID <> '01' " +
                    "AND D_DETAIL_ACCOUNT.ITEMID <> '02' AND D_DETAIL_ACCOUNT.ITEMID <> '03' AND D_DETAIL_ACCOUNT.ITEMID <> '04'" +
                    "AND D_DETAIL_ACCOUNT.ECIPENUM <> '0' AND D_DETAIL_ACCOUNT.ECIPENUM is not null " +
                    "AND D_DETAIL_ACCOUNT.OPERATEDATE >= :STARTDATE " + 
                    "AND D_DETAIL_ACCOUNT.OPERATEDATE <= :ENDDATE " + 
                    "AND D_DETAIL_ACCOUNT.ITEMID = D_SUMMARY_INFO.ITEMID " +
                    "AND D_DETAIL_ACCOUNT.REGISTEROFFICEID = T_OFFICE.OFFICEID AND D_DETAIL_ACCOUNT.CANCELMARK = 0 " +
                    "AND D_SUMMARY_INFO.LISITEM is not null AND D_DETAIL_ACCOUNT.DIAGNOSEID=:DIAGNOSEID " +
                    "GROUP BY D_DETAIL_ACCOUNT.DIAGNOSEID,T_PATIENT_INFO.PATIENTNAME,T_OFFICE.OFFICE,D_DETAIL_ACCOUNT.ECIPENUM,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.LISITEM,D_DETAIL_ACCOUNT.OPERATEDATE " +
                    "ORDER  BY D_DETAIL_ACCOUNT.OPERATEDATE DESC";
                    // Only a diagnose ID search reaches back 30 days before operatorDate. The
                    // start and the end are both passed as a DateTime.
                    param.Add(":STARTDATE", Convert.ToDateTime(operatorDate + " 00:00:00").AddDays(-30D));
                    // A time of day is appended to operatorDate before parsing, so it must hold
                    // only a date that Convert.ToDateTime accepts; the end bound stops at 23:59:59
                    // of that date.
                    param.Add(":ENDDATE", Convert.ToDateTime(operatorDate + " 23:59:59"));
                    param.Add(":DIAGNOSEID", diagnoseid);
                }
                else if(strXm != string.Empty)
                {
                    // Same query, filtered by exact patient name instead of diagnose ID. This
                    // branch and the next cover only operatorDate itself.
                    sql = "SELECT D_DETAIL_ACCOUNT.DIAGNOSEID,T_PATIENT_INFO.PATIENTNAME,T_OFFICE.OFFICE AS REGISTEROFFICE" +
                   ",D_DETAIL_ACCOUNT.ECIPENUM,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.LISITEM,D_DETAIL_ACCOUNT.OPERATEDATE " +
                   "FROM D_DETAIL_ACCOUNT,T_PATIENT_INFO ,D_SUMMARY_INFO,T_OFFICE " +
                   "WHERE D_DETAIL_ACCOUNT.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND D_DETAIL_ACCOUNT.ITEMID <> '01' " +
                   "AND D_DETAIL_ACCOUNT.ITEMID <> '02' AND D_DETAIL_ACCOUNT.ITEMID <> '03' AND D_DETAIL_ACCOUNT.ITEMID <> '04'" +
                   "AND D_DETAIL_ACCOUNT.ECIPENUM <> '0' AND D_DETAIL_ACCOUNT.ECIPENUM is not null " +
                   "AND D_DETAIL_ACCOUNT.OPERATEDATE >= :STARTDATE " +
                   "AND D_DETAIL_ACCOUNT.OPERATEDATE <= :ENDDATE " +
                   "AND D_DETAIL_ACCOUNT.ITEMID = D_SUMMARY_INFO.ITEMID " +
                   "AND D_DETAIL_ACCOUNT.REGISTEROFFICEID = T_OFFICE.OFFICEID AND D_DETAIL_ACCOUNT.CANCELMARK = 0 " +
                   "AND D_SUMMARY_INFO.LISITEM is not null AND T_PATIENT_INFO.PATIENTNAME = :PATIENTNAME " +
                   "GROUP BY D_DETAIL_ACCOUNT.DIAGNOSEID,T_PATIENT_INFO.PATIENTNAME,T_OFFICE.OFFICE,D_DETAIL_ACCOUNT.ECIPENUM,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.LISITEM,D_DETAIL_ACCOUNT.OPERATEDATE " +
                   "ORDER  BY D_DETAIL_ACCOUNT.OPERATEDATE DESC";
                    param.Add(":STARTDATE", Convert.ToDateTime(operatorDate + " 00:00:00"));
                    param.Add(":ENDDATE", Convert.ToDateTime(operatorDate + " 23:59:59"));
                    param.Add(":PATIENTNAME", strXm);
                }
                else
                {
                    sql = "SELECT D_DETAIL_ACCOUNT.DIAGNOSEID,T_PATIENT_INFO.PATIENTNAME,T_OFFICE.OFFICE AS REGISTEROFFICE" +
                    ",D_DETAIL_ACCOUNT.ECIPENUM,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.LISITEM,D_DETAIL_ACCOUNT.OPERATEDATE " +
                    "FROM D_DETAIL_ACCOUNT,T_PATIENT_INFO ,D_SUMMARY_INFO,T_OFFICE " +
                    "WHERE D_DETAIL_ACCOUNT.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND D_DETAIL_ACCOUNT.ECIPENUM <> '0' " +
                    "AND D_DETAIL_ACCOUNT.ECIPENUM is not null " +
                    "AND D_DETAIL_ACCOUNT.ITEMID <> '01' AND D_DETAIL_ACCOUNT.ITEMID <> '02' AND D_DETAIL_ACCOUNT.ITEMID <> '03' AND D_DETAIL_ACCOUNT.ITEMID <> '04'" +
                    "AND D_DETAIL_ACCOUNT.OPERATEDATE >= :STARTDATE " +
                    "AND D_DETAIL_ACCOUNT.OPERATEDATE <= :ENDDATE " +
                    "AND D_DETAIL_ACCOUNT.ITEMID = D_SUMMARY_INFO.ITEMID " +
                    "AND D_DETAIL_ACCOUNT.REGISTEROFFICEID = T_OFFICE.OFFICEID AND D_DETAIL_ACCOUNT.CANCELMARK = 0 " +
                    "AND D_SUMMARY_INFO.LISITEM is not null " +
                    "GROUP BY D_DETAIL_ACCOUNT.DIAGNOSEID,T_PATIENT_INFO.PATIENTNAME,T_OFFICE.OFFICE,D_DETAIL_ACCOUNT.ECIPENUM,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.LISITEM,D_DETAIL_ACCOUNT.OPERATEDATE " +
                    "ORDER  BY D_DETAIL_ACCOUNT.OPERATEDATE DESC";
                    param.Add(":STARTDATE", Convert.ToDateTime(operatorDate + " 00:00:00"));
                    param.Add(":ENDDATE", Convert.ToDateTime(operatorDate + " 23:59:59"));
                }
                // Every branch binds STARTDATE and ENDDATE; only the extra key differs.
                data.ExecuteDataset(sql, param, rtnDs);
                return rtnDs;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindMoneyInfo(string startInvoiceId, string endInvoiceId, string operatorId)
        {
            try
            {
                string sql = string.Empty;
                DataSet rtnDs = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection();
                // Total MONEY of uncancelled rows for one operator whose INVOICEID lies in the
                // inclusive range. With no matching rows, the single returned row holds a null
                // MONEY.
                sql = "SELECT SUM(MONEY) AS MONEY FROM D_DETAIL_ACCOUNT WHERE CANCELMARK = 0 " +
                      "AND INVOICEID >= :STARTINVOICEID " +
                      "AND INVOICEID <= :ENDINVOICEID " +
                      "AND OPERATORID = :OPERATORID";
                param.Add(":STARTINVOICEID", startInvoiceId);
                param.Add(":ENDINVOICEID", endInvoiceId);
                param.Add(":OPERATORID", operatorId);
                data.ExecuteDataset(sql, param, rtnDs);
                return rtnDs;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        // 根据电子票查看明细
        public DataSet FindItemByEcipenum(string ecip)
        {
            string strSql = "";
            DataSet ds = new DataSet();
            try
            {
                 // Details of one electronic ticket, with the patient, the registering office and
                 // the executing office (T_OFFICE joined twice, the second as A). The LEFT JOINs
                 // keep rows with no unite charge or medical order, leaving UNITENAME or
                 // MEDORDNAME null. The inner joins drop rows lacking a summary item, a patient or
                 // either office. No CANCELMARK filter is applied.
                 strSql = " SELECT D_DETAIL_ACCOUNT.ECIPENUM,D_SUMMARY_INFO.LISITEM,D_SUMMARY_INFO.SUMMARY,D_SUMMARY_INFO.CHARGEITEM, "+
                        " T_PATIENT_INFO.PATIENTNAME,T_OFFICE.OFFICE ,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,D_DETAIL_ACCOUNT.UNITECODE,S_UNITE_CHARGE.UNITENAME,A.OFFICE AS EXECOFFICE,S_MEDORD_MAIN.MEDORDNAME " +
                        " FROM D_SUMMARY_INFO,D_DETAIL_ACCOUNT LEFT JOIN S_UNITE_CHARGE ON D_DETAIL_ACCOUNT.ITEMID = S_UNITE_CHARGE.CODEID AND D_DETAIL_ACCOUNT.UNITECODE = S_UNITE_CHARGE.UNITECODE " +
                        " LEFT JOIN S_MEDORD_MAIN ON D_DETAIL_ACCOUNT.UNITECODE = S_MEDORD_MAIN.MEDORDID " +
                        " ,T_PATIENT_INFO,T_OFFICE,T_OFFICE A "+
                        " WHERE D_DETAIL_ACCOUNT.ITEMID = D_SUMMARY_INFO.ITEMID AND D_DETAIL_ACCOUNT.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID " +
                        " AND D_DETAIL_ACCOUNT.REGISTEROFFICEID = T_OFFICE.OFFICEID AND D_DETAIL_ACCOUNT.EXECOFFICEID = A.OFFICEID "+
                        " AND D_DETAIL_ACCOUNT.OPERATEDATE > :STARTDATE " +
                        " AND D_DETAIL_ACCOUNT.ECIPENUM = :ECIPENUM";
                QueryParameterCollection param = new QueryParameterCollection(2);
                // Today has no time part, so only details strictly after midnight 30 days before
                // today are searched.
                param.Add(":STARTDATE", System.DateTime.Today.AddDays(-30D));
                param.Add(":ECIPENUM", ecip);
                data.ExecuteDataset(strSql, param, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
