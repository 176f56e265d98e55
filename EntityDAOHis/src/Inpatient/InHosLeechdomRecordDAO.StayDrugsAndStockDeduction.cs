/*
 * Reads inpatient drug records for one admission number into DataSets, and deducts pharmacy stock
 * for a batch of drug rows. Each query binds its keys as named parameters, runs through the
 * class's data object and fills a single named table in a new DataSet. Any failure is rethrown as
 * LogonException with the original message and the original exception inside it. The readers
 * differ in filtering: one returns records in every state, while the others keep only
 * LEECHDOMSTATE 0 and add a mapping join or a charge-detail join. isEcipeMedicine works row by row
 * on a DataSet whose first table has STOREROOMID, LEECHDOMNO and amount columns, as the readers'
 * tables do, and checks and decrements T_COUNT_STORAGE for each row.
 */
using System;
using System.Linq;
using System.Data;

using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Inpatient
{
    public partial class InHosLeechdomRecordDAO : IEntityDAO
    {
        #region GetInHosLeechdomDataAllByInHosID 根据住院号得到总费用信息

        /// <summary>
        /// 根据住院号得到总费用信息
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <returns>返回查找到得到总费用信息数据</returns>
        public DataSet GetInHosLeechdomDataAllByInHosID(String InHosID)
        {
            String strSql = "";
            try
            {
                DataSet entityData = new DataSet();

                // The five tables are inner-joined in the WHERE clause, so a record is left out if
                // it has no matching drug detail, parent codex row, storeroom office or medicare
                // class. There is no LEECHDOMSTATE filter, so records in every state are returned.
                // STOREROOMID is joined to T_OFFICE, so OFFICE holds the storeroom's name.
                // SELFMONEY and MEDICAREMONEY are MONEY*0, so each comes back as zero with the
                // numeric type of MONEY.
                strSql = "SELECT H_INHOSLEECHDOM_RECORD.INHOSID,H_INHOSLEECHDOM_RECORD.CURRENTINHOSMARK,H_INHOSLEECHDOM_RECORD.DETAILACCOUNTID,H_INHOSLEECHDOM_RECORD.LEECHDOMNO,H_INHOSLEECHDOM_RECORD.ECIPENUM,H_INHOSLEECHDOM_RECORD.UNITPRICE,H_INHOSLEECHDOM_RECORD.AMOUNT,H_INHOSLEECHDOM_RECORD.MONEY,H_INHOSLEECHDOM_RECORD.DOSAGE,H_INHOSLEECHDOM_RECORD.BILLOFOFFICEID,H_INHOSLEECHDOM_RECORD.BILLOFDOCTORID,H_INHOSLEECHDOM_RECORD.STOREROOMID,H_INHOSLEECHDOM_RECORD.OCCUROFFICEID,H_INHOSLEECHDOM_RECORD.OPERATEDATE,H_INHOSLEECHDOM_RECORD.OPERATORID,H_INHOSLEECHDOM_RECORD.LEAVEHOSLEECHDOM,H_INHOSLEECHDOM_RECORD.LEECHDOMSTATE,T_CODEX.CURRENCYNAME,T_CODEX_DETAIL.UNIT,T_CODEX.CURRENCYNAME,T_CODEX_DETAIL.SPECS,T_OFFICE.OFFICE,H_INHOSLEECHDOM_RECORD.MEDICARETYPE,T_MEDICARE_CLASS.MEDICARECLASS,H_INHOSLEECHDOM_RECORD.MONEY*0  SELFMONEY,H_INHOSLEECHDOM_RECORD.MONEY*0  MEDICAREMONEY,H_INHOSLEECHDOM_RECORD.SENDLEECHDOMMARK FROM H_INHOSLEECHDOM_RECORD,T_CODEX,T_OFFICE,T_CODEX_DETAIL,T_MEDICARE_CLASS WHERE INHOSID=:INHOSID AND H_INHOSLEECHDOM_RECORD.MEDICARETYPE=T_MEDICARE_CLASS.MEDICAREID AND H_INHOSLEECHDOM_RECORD.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND H_INHOSLEECHDOM_RECORD.STOREROOMID=T_OFFICE.OFFICEID AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO ORDER BY H_INHOSLEECHDOM_RECORD.DETAILACCOUNTID";

                QueryParameterCollection parameterCollection = new QueryParameterCollection(1);
                // The key ":INHOSID" must match the bind placeholder in the SQL text exactly. The
                // capacity of 1 matches the single bind variable.
                parameterCollection.Add(":INHOSID", InHosID);

                // Rows land in a table named H_INHOSLEECHDOM_RECORD, which is the only table in
                // the new DataSet and so is also Tables[0].
                data.ExecuteDataset(strSql, parameterCollection, entityData, "H_INHOSLEECHDOM_RECORD");

                return entityData;
            }
            catch (Exception ex)
            {
                // Wrapping keeps the database message text and stores the original exception as
                // the inner exception.
                throw new LogonException(ex.Message, ex);
            }

        }
        #endregion
       
        #region GetInHosLeechdomByInHosID 根据住院号得到药品明细

        /// <summary>
        /// 根据住院号得到药品明细
        /// </summary>
        /// <param name="InHosID">病人住院号</param>
        public DataSet GetInHosLeechdomByInHosID(String InHosID,String flag)
        {
            String strSql = "";
            try
            {
                DataSet entityData = new DataSet();
                

                    // This query uses the same joins as the full read and adds LEECHDOMSTATE=0 and
                    // a join to YBJK_CORRESPONDINGITEM. A record is kept only if its drug number
                    // appears as ITEMNOHIS in a row with ITEMTYPE 'AKYPXX01' and SCALESELF 1. If
                    // two such mapping rows exist for one drug, its record appears twice. It also
                    // returns the dosing columns SERIALNO, FREQ, DOSE and DOSEUNIT, along with
                    // LEECHSOURCETYPE, EXECTYPE and MEDICINEAPPROVE.
                    strSql = "SELECT H_INHOSLEECHDOM_RECORD.INHOSID,H_INHOSLEECHDOM_RECORD.CURRENTINHOSMARK," +
                            "H_INHOSLEECHDOM_RECORD.DETAILACCOUNTID,H_INHOSLEECHDOM_RECORD.LEECHDOMNO," +
                            "H_INHOSLEECHDOM_RECORD.ECIPENUM,H_INHOSLEECHDOM_RECORD.UNITPRICE," +
                            "H_INHOSLEECHDOM_RECORD.AMOUNT,H_INHOSLEECHDOM_RECORD.MONEY," +
                            "H_INHOSLEECHDOM_RECORD.DOSAGE,H_INHOSLEECHDOM_RECORD.BILLOFOFFICEID," +
                            "H_INHOSLEECHDOM_RECORD.BILLOFDOCTORID,H_INHOSLEECHDOM_RECORD.STOREROOMID," +
                            "H_INHOSLEECHDOM_RECORD.OCCUROFFICEID,H_INHOSLEECHDOM_RECORD.OPERATEDATE," +
                            "H_INHOSLEECHDOM_RECORD.OPERATORID,H_INHOSLEECHDOM_RECORD.LEAVEHOSLEECHDOM," +
                            "H_INHOSLEECHDOM_RECORD.LEECHDOMSTATE,H_INHOSLEECHDOM_RECORD.SERIALNO," +
                            "H_INHOSLEECHDOM_RECORD.FREQ,H_INHOSLEECHDOM_RECORD.DOSE,H_INHOSLEECHDOM_RECORD.DOSEUNIT," +
                            "T_CODEX.CURRENCYNAME,T_CODEX_DETAIL.UNIT,T_CODEX.CURRENCYNAME,T_CODEX_DETAIL.SPECS," +
                            "T_OFFICE.OFFICE,H_INHOSLEECHDOM_RECORD.MEDICARETYPE,T_MEDICARE_CLASS.MEDICARECLASS," +
                            "H_INHOSLEECHDOM_RECORD.MONEY*0  SELFMONEY,H_INHOSLEECHDOM_RECORD.MONEY*0  MEDICAREMONEY," +
                            "H_INHOSLEECHDOM_RECORD.SENDLEECHDOMMARK,H_INHOSLEECHDOM_RECORD.LEECHSOURCETYPE," +
                            "H_INHOSLEECHDOM_RECORD.EXECTYPE,H_INHOSLEECHDOM_RECORD.MEDICINEAPPROVE " +
                            " FROM H_INHOSLEECHDOM_RECORD,T_CODEX,T_OFFICE,T_CODEX_DETAIL,T_MEDICARE_CLASS,YBJK_CORRESPONDINGITEM" +
                            " WHERE " +
                            "INHOSID=:INHOSID AND H_INHOSLEECHDOM_RECORD.MEDICARETYPE=T_MEDICARE_CLASS.MEDICAREID " +
                            "AND (LEECHDOMSTATE=0) AND H_INHOSLEECHDOM_RECORD.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO " +
                            " AND H_INHOSLEECHDOM_RECORD.STOREROOMID=T_OFFICE.OFFICEID " +
                            " AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO " +
                        "AND H_INHOSLEECHDOM_RECORD.LEECHDOMNO=YBJK_CORRESPONDINGITEM.ITEMNOHIS " +
                        "AND YBJK_CORRESPONDINGITEM.ITEMTYPE='AKYPXX01' AND YBJK_CORRESPONDINGITEM.SCALESELF=1 " +
                            " ORDER BY H_INHOSLEECHDOM_RECORD.DETAILACCOUNTID";

                QueryParameterCollection parameterCollection = new QueryParameterCollection(1);
                parameterCollection.Add(":INHOSID", InHosID);

                // The target table name is the same as in the full read, so code that reads either
                // result can find the table under one name.
                data.ExecuteDataset(strSql, parameterCollection, entityData, "H_INHOSLEECHDOM_RECORD");

                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region  GetInvoiceItemNameByLeechdomNO 通过医嘱号得到发票项目名称
        /// <summary>
        /// For clinic type 2, this finds the inpatient invoice item for a drug number. It follows
        /// the chain from drug record to charge detail, then by ITEMID to d_summary_info, then by
        /// INHOSINVOICEID to T_INHOSINVOICEITEM.
        /// </summary>
        public DataSet GetInvoiceItemNameByLeechdomNO(string leechdomdetailno, int clinictype)
        {

            string strSql = "";
            try
            {
                DataSet entityData = new DataSet();
                // Only clinic type 2 builds a query here.
                if (clinictype == 2)
                {
                    // The record is joined to its charge line on INHOSID, CURRENTINHOSMARK and
                    // DETAILACCOUNTID together, so each drug record pairs with its own charge
                    // line. There is no DISTINCT, so a drug that appears in three records returns
                    // three copies of its invoice item row.
                    strSql = "select T_INHOSINVOICEITEM.* from h_inhosleechdom_record, h_inhoscharge_detail," +
                        "d_summary_info,T_INHOSINVOICEITEM where h_inhosleechdom_record.INHOSID=h_inhoscharge_detail.inhosid " +
                        "and h_inhosleechdom_record.CURRENTINHOSMARK=h_inhoscharge_detail.CURRENTINHOSMARK and " +
                         "h_inhosleechdom_record.DETAILACCOUNTID=h_inhoscharge_detail.DETAILACCOUNTID and " +
                         "h_inhoscharge_detail.ITEMID=d_summary_info.ITEMID and d_summary_info.INHOSINVOICEID=T_INHOSINVOICEITEM.invoiceid and leechdomno=:leechdomno";
                }
                else
                {

                    strSql = "";
                }
                QueryParameterCollection parameterCollection = new QueryParameterCollection(1);

                // The parameter is added only in this branch, because only the type 2 SQL contains
                // the :leechdomno placeholder.
                if (clinictype == 2)
                {
                    parameterCollection.Add(":leechdomno", leechdomdetailno);
                    // The result table is named T_INHOSINVOICEITEM, after the table whose columns
                    // it returns.
                    data.ExecuteDataset(strSql, parameterCollection, entityData, "T_INHOSINVOICEITEM");
                }
                else
                {

                    data.ExecuteDataset(strSql, parameterCollection, entityData, "T_CLINICINVOICEITEM");
                }
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 判断药品数量是否符合出库 isEcipeMedicine
        /// <summary>
        /// Checks and deducts stock for every row of the first table. Each row is read by
        /// STOREROOMID, LEECHDOMNO and amount. The method returns nothing; success means every row
        /// was deducted, and any problem is reported by throwing.
        /// </summary>
        public void isEcipeMedicine(DataSet entityData)
        {
            string strSql = "";
            int amount=0;          
            int thisAmount =0;
            try
            {
                
                // If the table is empty, nothing is read or updated. Rows are processed in order,
                // and this method opens no transaction. If row 3 fails, the decrements for rows 1
                // and 2 have already been run by the time the exception leaves.
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    strSql = "SELECT AMOUNT FROM T_COUNT_STORAGE WHERE DRUGSTOREID=:DRUGSTOREID AND LEECHDOMNO=:LEECHDOMNO";
                    QueryParameterCollection parameterCollection = new QueryParameterCollection(2);
                    // The record's STOREROOMID is bound as the stock table's DRUGSTOREID, so stock
                    // is checked in the storeroom the record names.
                    parameterCollection.Add(":DRUGSTOREID", row["STOREROOMID"].ToString());
                    parameterCollection.Add(":LEECHDOMNO", row["LEECHDOMNO"].ToString());

                    // Stock is read for the check, then decremented in SQL only while enough
                    // remains, so a concurrent deduction is never overwritten. A missing
                    // stock row gives a null scalar, which Convert.ToInt32 turns into 0, so any
                    // positive quantity then counts as short stock.
                    amount = Convert.ToInt32(data.ExecuteScalar(strSql, parameterCollection));
                    // Example: 50 in stock and a row amount of 12 leaves 38 after the decrement;
                    // an amount of 60 gives -10 and the row is refused.
                    thisAmount=amount-Convert.ToInt32(row["amount"]);
                    
                    // A result of exactly zero passes. For example, 12 in stock and 12 requested
                    // gives 0, and the update then runs.
                    if(thisAmount<0)
                        throw new Exception("药品(" + row["LEECHDOMNO"].ToString() + ")库存数量不足");
                    else
                    {
                        strSql="UPDATE T_COUNT_STORAGE SET AMOUNT=AMOUNT-:AMOUNT WHERE DRUGSTOREID=:DRUGSTOREID  AND LEECHDOMNO=:LEECHDOMNO AND AMOUNT>=:AMOUNT";
                        QueryParameterCollection updateParameters=new  QueryParameterCollection(3);
                        // The row amount is converted the same way as in the check above, so the
                        // check and the decrement use the same integer. A DBNull amount throws
                        // InvalidCastException, which the catch below wraps.
                        updateParameters.Add(":AMOUNT",Convert.ToInt32(row["amount"]));
                        updateParameters.Add(":DRUGSTOREID", row["STOREROOMID"].ToString());
                        updateParameters.Add(":LEECHDOMNO", row["LEECHDOMNO"].ToString());

                        // ExecuteNonQuery returns the number of rows affected, and the guard that
                        // follows depends on that count.
                        int result=data.ExecuteNonQuery(strSql,updateParameters);
                        // Zero affected rows means no stock row matched the store and drug pair, or its
                        // stock no longer covers the amount, so the deduction is reported as failed.
                        if(result==0)
                            throw new LogonException("数据更新失败!");
                    }
                }
            }
            catch (Exception ex)
            {
                // The shortage exception and the update-failure LogonException are both caught
                // here and wrapped again. A LogonException from the update therefore arrives
                // nested inside a second LogonException with the same message.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
         
        #region GetInHosLeechdomByInHosID  通过住院号得到药品信息

        /// <summary>
        /// 通过住院号得到药品信息
        /// </summary>
        /// <param name="InHosID">住院号</param>
        public DataSet GetInHosLeechdomByInHosID(String InHosID)
        {
            String strSql = "";
            try
            {
                DataSet entityData = new DataSet();

                // The two branches joined by UNION ALL split records by the drug detail's
                // NMEDICARETYPE. The first branch keeps drugs where it is null or empty and
                // returns empty NMEDICARETYPE and NMEDICARETYPEID. The second joins
                // T_MEDICARE_CLASS again, as NB, to return that class's name and id. A drug whose
                // NMEDICARETYPE has no NB match appears in neither branch. Both branches must list
                // the same columns in the same order for the union to work. BILLOFDOCTORID comes
                // from the joined charge line, while the record's own NMEDICARETYPE is returned as
                // MX_NMEDICARETYPE. The final ORDER BY sorts the combined rows by DETAILACCOUNTID.
                strSql = " SELECT H_INHOSLEECHDOM_RECORD.INHOSID,H_INHOSLEECHDOM_RECORD.CURRENTINHOSMARK,H_INHOSLEECHDOM_RECORD.DETAILACCOUNTID, "+
"  H_INHOSLEECHDOM_RECORD.LEECHDOMNO,T_CODEX.LEECHDOMCLASS,H_INHOSLEECHDOM_RECORD.ECIPENUM,H_INHOSLEECHDOM_RECORD.UNITPRICE,H_INHOSLEECHDOM_RECORD.AMOUNT,H_INHOSLEECHDOM_RECORD.MONEY, "+
"  H_INHOSLEECHDOM_RECORD.DOSAGE,H_INHOSLEECHDOM_RECORD.BILLOFOFFICEID,H_INHOSCHARGE_DETAIL.BILLOFDOCTORID,H_INHOSLEECHDOM_RECORD.STOREROOMID,H_INHOSLEECHDOM_RECORD.OCCUROFFICEID,H_INHOSLEECHDOM_RECORD.OPERATEDATE, "+
"  H_INHOSLEECHDOM_RECORD.OPERATORID,H_INHOSLEECHDOM_RECORD.LEAVEHOSLEECHDOM,H_INHOSLEECHDOM_RECORD.LEECHDOMSTATE,T_CODEX.CURRENCYNAME,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS, "+
"  T_OFFICE.OFFICE,H_INHOSLEECHDOM_RECORD.MEDICARETYPE,T_MEDICARE_CLASS.MEDICARECLASS,H_INHOSLEECHDOM_RECORD.MONEY*0  SELFMONEY,H_INHOSLEECHDOM_RECORD.MONEY*0  MEDICAREMONEY, "+
"  H_INHOSLEECHDOM_RECORD.SENDLEECHDOMMARK,H_INHOSLEECHDOM_RECORD.LEECHSOURCETYPE,H_INHOSLEECHDOM_RECORD.SERIALNO,H_INHOSLEECHDOM_RECORD.FREQ,H_INHOSLEECHDOM_RECORD.DOSE,H_INHOSLEECHDOM_RECORD.DOSEUNIT, "+
"  H_INHOSLEECHDOM_RECORD.EXECTYPE,T_CODEX_DETAIL.TOPRETAILPRICE,H_INHOSLEECHDOM_RECORD.MEDICINEAPPROVE,''  NMEDICARETYPE,''  NMEDICARETYPEID,H_INHOSLEECHDOM_RECORD.NMEDICARETYPE  MX_NMEDICARETYPE, "+
"  T_CODEX_DETAIL.SPELLNO,T_CODEX_DETAIL.ALIASNO,T_CODEX_DETAIL.CUSTOMNO,H_INHOSLEECHDOM_RECORD.TRANSNUMBER,H_INHOSLEECHDOM_RECORD.UPLOADTIME,H_INHOSLEECHDOM_RECORD.DISCOUNTDEFRAY "+
"  FROM H_INHOSLEECHDOM_RECORD,T_CODEX,T_OFFICE,T_CODEX_DETAIL,T_MEDICARE_CLASS,H_INHOSCHARGE_DETAIL  WHERE H_INHOSLEECHDOM_RECORD.INHOSID=:INHOSID AND H_INHOSLEECHDOM_RECORD.MEDICARETYPE=T_MEDICARE_CLASS.MEDICAREID  AND (LEECHDOMSTATE=0) AND H_INHOSLEECHDOM_RECORD.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO "+
" AND H_INHOSLEECHDOM_RECORD.STOREROOMID=T_OFFICE.OFFICEID AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO" +
" AND (T_CODEX_DETAIL.NMEDICARETYPE IS NULL OR T_CODEX_DETAIL.NMEDICARETYPE = '')"+
"  AND H_INHOSLEECHDOM_RECORD.INHOSID = H_INHOSCHARGE_DETAIL.INHOSID "+
"  AND H_INHOSLEECHDOM_RECORD.CURRENTINHOSMARK = H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK "+
"  AND H_INHOSLEECHDOM_RECORD.DETAILACCOUNTID = H_INHOSCHARGE_DETAIL.DETAILACCOUNTID "+
"  UNION ALL "+
"  SELECT H_INHOSLEECHDOM_RECORD.INHOSID,H_INHOSLEECHDOM_RECORD.CURRENTINHOSMARK,H_INHOSLEECHDOM_RECORD.DETAILACCOUNTID, "+
"  H_INHOSLEECHDOM_RECORD.LEECHDOMNO,T_CODEX.LEECHDOMCLASS,H_INHOSLEECHDOM_RECORD.ECIPENUM,H_INHOSLEECHDOM_RECORD.UNITPRICE,H_INHOSLEECHDOM_RECORD.AMOUNT,H_INHOSLEECHDOM_RECORD.MONEY, "+
"  H_INHOSLEECHDOM_RECORD.DOSAGE,H_INHOSLEECHDOM_RECORD.BILLOFOFFICEID,H_INHOSCHARGE_DETAIL.BILLOFDOCTORID,H_INHOSLEECHDOM_RECORD.STOREROOMID,H_INHOSLEECHDOM_RECORD.OCCUROFFICEID,H_INHOSLEECHDOM_RECORD.OPERATEDATE, "+
"  H_INHOSLEECHDOM_RECORD.OPERATORID,H_INHOSLEECHDOM_RECORD.LEAVEHOSLEECHDOM,H_INHOSLEECHDOM_RECORD.LEECHDOMSTATE,T_CODEX.CURRENCYNAME,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS, "+
"  T_OFFICE.OFFICE,H_INHOSLEECHDOM_RECORD.MEDICARETYPE,T_MEDICARE_CLASS.MEDICARECLASS,H_INHOSLEECHDOM_RECORD.MONEY*0  SELFMONEY,H_INHOSLEECHDOM_RECORD.MONEY*0  MEDICAREMONEY, "+
"  H_INHOSLEECHDOM_RECORD.SENDLEECHDOMMARK,H_INHOSLEECHDOM_RECORD.LEECHSOURCETYPE,H_INHOSLEECHDOM_RECORD.SERIALNO,H_INHOSLEECHDOM_RECORD.FREQ,H_INHOSLEECHDOM_RECORD.DOSE,H_INHOSLEECHDOM_RECORD.DOSEUNIT, "+
"  H_INHOSLEECHDOM_RECORD.EXECTYPE,T_CODEX_DETAIL.TOPRETAILPRICE,H_INHOSLEECHDOM_RECORD.MEDICINEAPPROVE,NB.MEDICARECLASS  NMEDICARETYPE,NB.MEDICAREID  NMEDICARETYPEID,H_INHOSLEECHDOM_RECORD.NMEDICARETYPE  MX_NMEDICARETYPE, "+
"  T_CODEX_DETAIL.SPELLNO,T_CODEX_DETAIL.ALIASNO,T_CODEX_DETAIL.CUSTOMNO,H_INHOSLEECHDOM_RECORD.TRANSNUMBER,H_INHOSLEECHDOM_RECORD.UPLOADTIME,H_INHOSLEECHDOM_RECORD.DISCOUNTDEFRAY "+
" FROM H_INHOSLEECHDOM_RECORD,T_CODEX,T_OFFICE,T_CODEX_DETAIL,T_MEDICARE_CLASS,T_MEDICARE_CLASS  NB ,H_INHOSCHARGE_DETAIL  WHERE H_INHOSLEECHDOM_RECORD.INHOSID=:INHOSID AND H_INHOSLEECHDOM_RECORD.MEDICARETYPE=T_MEDICARE_CLASS.MEDICAREID  AND (LEECHDOMSTATE=0) AND H_INHOSLEECHDOM_RECORD.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND H_INHOSLEECHDOM_RECORD.STOREROOMID=T_OFFICE.OFFICEID AND T_CODEX.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMNO AND T_CODEX_DETAIL.NMEDICARETYPE = NB.MEDICAREID"+
" AND H_INHOSLEECHDOM_RECORD.INHOSID = H_INHOSCHARGE_DETAIL.INHOSID "+
" AND H_INHOSLEECHDOM_RECORD.CURRENTINHOSMARK = H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK "+
" AND H_INHOSLEECHDOM_RECORD.DETAILACCOUNTID = H_INHOSCHARGE_DETAIL.DETAILACCOUNTID  ORDER BY DETAILACCOUNTID ";
                QueryParameterCollection parameterCollection = new QueryParameterCollection(1);
                // One bind value serves both branches, because each branch uses the same :INHOSID
                // placeholder.
                parameterCollection.Add(":INHOSID", InHosID);

                data.ExecuteDataset(strSql, parameterCollection, entityData, "H_INHOSLEECHDOM_RECORD");

                return entityData;
            }
            catch (Exception ex)
            {
                // As in the other readers, the database error is wrapped as LogonException.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
    }    

}
