/*
 * Gathers figures about advance-payment records in H_Advance_Record and H_Deal_Advance within a
 * time window. These are the operators who acted, the charge types, operator names, and, for each
 * operator and pay mode, receipt counts and money sums. The counts and sums come either for all
 * records or only for records linked through T_InvoiceUseDetail rows with invoicestate 3 or 2.
 * Each query binds its inputs as colon-prefixed parameters through the IDataAccess given to the
 * constructor. The single-value methods share the reader field, opening and closing it within one
 * call, so calls on one instance must not overlap. Any failure is wrapped in a LogonException that
 * carries the original message and exception.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.ReportDesign
{
    public class AdvanceDayBalanceDAO
    {
        /// <summary>
        /// Data access object set by the constructor and used by every method.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// Reader reused by each method that calls ExecuteReader. It holds a reader only while that
        /// method runs and is closed and disposed before a normal return.
        /// </summary>
        IDataReader reader;
        public AdvanceDayBalanceDAO(IDataAccess data)
        {
            this.data = data;
        }


        /// <summary>
        /// Returns the operator IDs found in any of the three tables with operatedate between
        /// StartTime and EndTime, both ends included by BETWEEN.
        /// </summary>
        public List<string> GetOperatorList(DateTime StartTime, DateTime EndTime)
        {
            DataSet MycDataSet = new DataSet();
            List<string> v_list = new List<string>();
            // UNION ALL keeps duplicates inside the subquery and the outer DISTINCT removes them.
            // An operator with rows in all three tables therefore appears once.
            string strSql = "select distinct a.operatorID from (select operatorID from H_Advance_Record where operatedate between :StartTime and :EndTime ";
            strSql += " union all select operatorID from H_Deal_Advance where operatedate between :StartTime and :EndTime union all select operatorID ";
            strSql += " from T_InvoiceUseDetail where operatedate between :StartTime and :EndTime) a ";
            try
            {
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add(":StartTime",StartTime);
                parms.Add(":EndTime",EndTime);
                data.ExecuteDataset(strSql,parms,MycDataSet);

                // This check is only a guard. With no rows, the list stays empty and the caller
                // gets an empty list, not null.
                if (MycDataSet.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in MycDataSet.Tables[0].Rows)
                        v_list.Add(dr["operatorID"].ToString().Trim());
                }
            }
            catch (Exception ex)
            { throw new LogonException(ex.Message, ex); }

            return v_list;
        }

        /// <summary>
        /// Maps each trimmed CHARGETYPEID to its trimmed CHARGETYPE name. DISTINCT applies to the
        /// id-name pair, so an id stored with two different names reaches Hashtable.Add twice. That
        /// throws ArgumentException, which surfaces as LogonException.
        /// </summary>
        public Hashtable GetChargeType()
        {
            Hashtable v_hashtable;
            DataSet MycDataSet;
            string strSql = "select distinct a.CHARGETYPEID,a.CHARGETYPE from H_Charge_Type a ";
            try
            {
                v_hashtable = new Hashtable();
                MycDataSet = data.ExecuteDataset(strSql);

                if (MycDataSet.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in MycDataSet.Tables[0].Rows)
                        v_hashtable.Add(dr["CHARGETYPEID"].ToString().Trim(), dr["CHARGETYPE"].ToString().Trim());
                }
            }
            catch (Exception ex)
            { throw new LogonException(ex.Message, ex); }
            return v_hashtable;
        }

        /// <summary>
        /// Returns the trimmed name of the operator, or an empty string when no row matches. If
        /// several rows match, the loop keeps the last one read.
        /// </summary>
        public string GetOperatorName(string operatorid)
        {
            string v_Name = "";
            string strSql = "select operatorName from T_OPERATOR where operatorID =:operatorid";
            try
            {
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add(":operatorid", operatorid);
                reader = data.ExecuteReader(strSql,parms);
                while (reader.Read())
                    v_Name = reader["operatorName"].ToString().Trim();
                reader.Close();
                reader.Dispose();
            }
            catch (Exception ex)
            { throw new LogonException(ex.Message, ex); }

            return v_Name;
        }

        /// <summary>
        /// Counts the distinct receipt IDs this operator recorded with the given PaymodeID in the
        /// window, across both advance tables. Example: R1 in H_Advance_Record and again in
        /// H_Deal_Advance, plus R2 in one table only, gives 2.
        /// </summary>
        public int GetInvoiceCountAll(string operatorID, string CHARGETYPEID, DateTime StartTime, DateTime EndTime)
        {
            int v_TInvoiceCount = 0;
            string strSql = "select Count(distinct a.receiptid) as receiptid from";
            strSql += " (select receiptid from H_Advance_Record where operatorID=:operatorid and PaymodeID=:CHARGETYPEID and operatedate between :StartTime and :EndTime ";
            strSql += " union all ";
            strSql += " select receiptid from H_Deal_Advance where PaymodeID=:CHARGETYPEID and operatorID=:operatorid and operatedate between :StartTime and :EndTime ) a ";
            try
            {
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add(":operatorid", operatorID);
                parms.Add(":CHARGETYPEID", CHARGETYPEID);
                parms.Add(":StartTime", StartTime);
                parms.Add(":EndTime", EndTime);
                // The COUNT query yields a single row, so the loop body runs once and the count is
                // parsed from the column's text.
                reader = data.ExecuteReader(strSql,parms);
                while (reader.Read())
                {
                    // Skips an empty value, such as DBNull, whose ToString is an empty string, and
                    // leaves the count at 0.
                    if (reader["receiptid"].ToString().Trim().Length > 0)
                        v_TInvoiceCount = Int32.Parse(reader["receiptid"].ToString().Trim());
                }
                reader.Close();
                reader.Dispose();
            }
            catch (Exception ex)
            { throw new LogonException(ex.Message, ex); }
            return v_TInvoiceCount;
        }

        /// <summary>
        /// Counts distinct receipts from either advance table whose receiptid equals an oldInvoice
        /// in T_InvoiceUseDetail with invoicestate 3 and the fixed invoiceType text. The operator
        /// and date filters apply to the T_InvoiceUseDetail row, not the advance record. A receipt
        /// is therefore counted when this operator's detail row falls in the window.
        /// </summary>
        public int GetFInvoiceCount(string operatorID, string CHARGETYPEID, DateTime StartTime, DateTime EndTime)
        {
            int v_FInvoiceCount = 0;
            string strSql = " select Count(distinct a.receiptid) as receiptid from ";
            // The join is written in the FROM list with the link in WHERE (oldInvoice =
            // receiptid). A receipt matching several detail rows appears several times here, and
            // the outer DISTINCT counts it once.
            strSql += " (select receiptid from H_Advance_Record,T_InvoiceUseDetail where invoicestate = 3 and invoiceType = '预交款发票' and  PaymodeID=:CHARGETYPEID and oldInvoice = receiptid "; 
            strSql += "  and T_InvoiceUseDetail.operatorID=:operatorid and T_InvoiceUseDetail.operatedate between :StartTime and :EndTime ";
            strSql += " union all ";
            strSql += " select receiptid from H_Deal_Advance,T_InvoiceUseDetail where invoicestate = 3 and invoiceType = '预交款发票' and PaymodeID=:CHARGETYPEID and oldInvoice = receiptid "; 
            strSql += "  and T_InvoiceUseDetail.operatorID=:operatorid and T_InvoiceUseDetail.operatedate between :StartTime and :EndTime ) a ";
            try
            {
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add(":operatorid", operatorID);
                parms.Add(":CHARGETYPEID", CHARGETYPEID);
                parms.Add(":StartTime", StartTime);
                parms.Add(":EndTime", EndTime);
                reader = data.ExecuteReader(strSql,parms);
                while (reader.Read())
                {
                    if (reader["receiptid"].ToString().Trim().Length > 0)
                       v_FInvoiceCount=Int32.Parse(reader["receiptid"].ToString().Trim());
                }
                reader.Close();
                reader.Dispose();
            }
            catch (Exception ex)
            { throw new LogonException(ex.Message, ex); }
            return v_FInvoiceCount;
        }

        /// <summary>
        /// Same as GetFInvoiceCount, except that the linked detail row must have invoicestate 2.
        /// </summary>
        public int GetTInvoiceCount(string operatorID,string CHARGETYPEID, DateTime StartTime, DateTime EndTime)
        {
            int v_TInvoiceCount = 0;
            string strSql = " select Count(distinct a.receiptid) as receiptid from ";
            strSql += " (select receiptid from H_Advance_Record,T_InvoiceUseDetail where invoicestate = 2 and invoiceType = '预交款发票' and  PaymodeID=:CHARGETYPEID and oldInvoice = receiptid "; 
            strSql += " and T_InvoiceUseDetail.operatorID=:operatorid and T_InvoiceUseDetail.operatedate between :StartTime and :EndTime ";
            strSql += " union all ";
            strSql += " select receiptid from H_Deal_Advance,T_InvoiceUseDetail where invoicestate = 2 and invoiceType = '预交款发票' and PaymodeID=:CHARGETYPEID and oldInvoice = receiptid "; 
            strSql += " and T_InvoiceUseDetail.operatorID=:operatorid and T_InvoiceUseDetail.operatedate between :StartTime and :EndTime ) a";
            try
            {
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add(":operatorid", operatorID);
                parms.Add(":CHARGETYPEID", CHARGETYPEID);
                parms.Add(":StartTime", StartTime);
                parms.Add(":EndTime", EndTime);
                reader = data.ExecuteReader(strSql,parms);
                while (reader.Read())
                {
                    if (reader["receiptid"].ToString().Trim().Length > 0)
                        v_TInvoiceCount = Int32.Parse(reader["receiptid"].ToString().Trim());
                }
                reader.Close();
                reader.Dispose();
            }
            catch (Exception ex)
            { throw new LogonException(ex.Message, ex); }

            return v_TInvoiceCount;
        }

        /// <summary>
        /// Sums payMoney from H_Advance_Record and Money from H_Deal_Advance for this operator,
        /// PaymodeID and window.
        /// </summary>
        public decimal GetInvoiceMoney(string operatorID,string CHARGETYPEID, DateTime StartTime, DateTime EndTime)
        {
            decimal v_TInvoiceMoney = 0;
            // COALESCE turns the sum of no rows into 0 instead of NULL. UNION ALL keeps equal
            // amounts apart: two rows of 100 add to 200, where UNION would merge them into one row
            // of 100.
            string strSql = " select Coalesce(SUM(a.Money),0) as TotaleMoney from ";
            strSql += " (select payMoney as Money from H_Advance_Record where PaymodeID=:CHARGETYPEID and operatorID=:operatorid and operatedate between :StartTime and :EndTime ";
            strSql += " union all ";
            strSql += " select Money from H_Deal_Advance where PaymodeID=:CHARGETYPEID and operatorID=:operatorid and operatedate between :StartTime and :EndTime ) a";
            try
            {
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add(":operatorid", operatorID);
                parms.Add(":CHARGETYPEID", CHARGETYPEID);
                parms.Add(":StartTime", StartTime);
                parms.Add(":EndTime", EndTime);
                reader = data.ExecuteReader(strSql,parms);
                while (reader.Read())
                {
                    // decimal.Parse reads the text with the current culture, so the provider's
                    // text must use that culture's decimal separator.
                    if (reader["TotaleMoney"].ToString().Trim().Length > 0)
                        v_TInvoiceMoney = decimal.Parse(reader["TotaleMoney"].ToString().Trim());
                }
                reader.Close();
                reader.Dispose();
            }
            catch (Exception ex)
            { throw new LogonException(ex.Message, ex); }

            return v_TInvoiceMoney;
        }

        /// <summary>
        /// Sums the amounts of advance records linked by receiptid to a T_InvoiceUseDetail row with
        /// invoicestate 3, the fixed invoiceType and cancelmark 2. The filter uses that detail
        /// row's operator and date.
        /// </summary>
        public decimal GetFInvoiceMoney(string operatorID,string CHARGETYPEID, DateTime StartTime, DateTime EndTime)
        {
            decimal v_FInvoiceMoney = 0;
            string strSql = " select Coalesce(SUM(a.Money),0) as TotaleMoney from ";
            strSql += " (select payMoney as Money from H_Advance_Record,T_InvoiceUseDetail ";
            // The cancelmark=2 condition is absent from GetFInvoiceCount, so this sum can cover
            // fewer receipts than that count. There is no DISTINCT, so a record matching several
            // detail rows adds its amount once per match.
            strSql += " where invoicestate = 3 and invoiceType = '预交款发票' and  PaymodeID=:CHARGETYPEID and oldInvoice = receiptid  and cancelmark=2 ";
            strSql += " and T_InvoiceUseDetail.operatorID=:operatorid and T_InvoiceUseDetail.operatedate between :StartTime and :EndTime ";
            strSql += " union all ";
            strSql += " select Money from H_Deal_Advance,T_InvoiceUseDetail ";
            strSql += " where invoicestate = 3 and invoiceType = '预交款发票' and PaymodeID=:CHARGETYPEID and oldInvoice = receiptid  and cancelmark=2 ";
            strSql += " and T_InvoiceUseDetail.operatorID=:operatorid and T_InvoiceUseDetail.operatedate between :StartTime and :EndTime ) a ";
            try
            {
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add(":operatorid", operatorID);
                parms.Add(":CHARGETYPEID", CHARGETYPEID);
                parms.Add(":StartTime", StartTime);
                parms.Add(":EndTime", EndTime);
                reader = data.ExecuteReader(strSql, parms);
                while (reader.Read())
                {
                    if (reader["TotaleMoney"].ToString().Trim().Length > 0)
                        v_FInvoiceMoney = decimal.Parse(reader["TotaleMoney"].ToString().Trim());
                }
                reader.Close();
                reader.Dispose();
            }
            catch (Exception ex)
            { throw new LogonException(ex.Message, ex); }

            return v_FInvoiceMoney;
        }

        /// <summary>
        /// Same as GetFInvoiceMoney, but for linked detail rows with invoicestate 2.
        /// </summary>
        public decimal GetTInvoiceMoney(string operatorID,string CHARGETYPEID, DateTime StartTime, DateTime EndTime)
        {
            decimal v_TInvoiceMoney = 0;
            string strSql = " select Coalesce(SUM(a.Money),0) as TotaleMoney from ";
            strSql += " (select payMoney as Money from H_Advance_Record,T_InvoiceUseDetail ";
            strSql += " where invoicestate = 2 and invoiceType = '预交款发票' and  PaymodeID=:CHARGETYPEID and oldInvoice = receiptid and cancelmark=2 ";
            strSql += " and T_InvoiceUseDetail.operatorID=:operatorid and T_InvoiceUseDetail.operatedate between :StartTime and :EndTime ";
            strSql += " union all ";
            strSql += " select Money from H_Deal_Advance,T_InvoiceUseDetail ";
            strSql += " where invoicestate = 2 and invoiceType = '预交款发票' and PaymodeID=:CHARGETYPEID and oldInvoice = receiptid and cancelmark=2 ";
            strSql += " and T_InvoiceUseDetail.operatorID=:operatorid and T_InvoiceUseDetail.operatedate between :StartTime and :EndTime ) a ";
            try
            {
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add(":operatorid", operatorID);
                parms.Add(":CHARGETYPEID", CHARGETYPEID);
                parms.Add(":StartTime", StartTime);
                parms.Add(":EndTime", EndTime);
                reader = data.ExecuteReader(strSql, parms);
                while (reader.Read())
                {
                    if (reader["TotaleMoney"].ToString().Trim().Length > 0)
                        v_TInvoiceMoney = decimal.Parse(reader["TotaleMoney"].ToString().Trim());
                }
                reader.Close();
                reader.Dispose();
            }
            catch (Exception ex)
            { throw new LogonException(ex.Message, ex); }

            return v_TInvoiceMoney;
        }

    }
}
