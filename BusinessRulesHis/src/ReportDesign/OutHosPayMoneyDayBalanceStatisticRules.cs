/*
 * Builds the outpatient cashier day balance for a time range: one row per operator with invoice
 * range, counts, voided invoices, subtotal and advances, plus one decimal column for every invoice
 * item and every charge kind. GetOutHosPayMoneyDayBalanceStatistic opens the connection and hands
 * a DAO to ExcuteProc. ExcuteProc loads the item and charge kind lists to shape the table in
 * CreateDataSet, runs all per-period queries once and fills rows in two passes through the lookup
 * helpers. Each lookup filters a loaded table by operator id and takes the first matching row,
 * falling back to an empty or zero default. The helpers, ExcuteProc and the public method each
 * rethrow failures as LogonException, so an error in a helper reaches the caller nested three
 * levels deep.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Sylatro.Data;
using EntityDAO.His.ReportDesign;
using Sylatro.ExceptionManagement;
using Sylatro.Framework.Common;

namespace BusinessRules.His.ReportDesign
{
    public class OutHosPayMoneyDayBalanceStatisticRules
    {
        public OutHosPayMoneyDayBalanceStatisticRules()
        { }

        /// <summary>
        /// 根据收费员,执行开始时间和结束时间查询门诊收费员日结统计信息
        /// </summary>
        /// <param name="StartTime">执行开始时间</param>
        /// <param name="EndTime">执行结束时间</param>
        /// <returns>门诊收费员日结统计信息</returns>
        /// 
        public DataSet GetOutHosPayMoneyDayBalanceStatistic(DateTime StartTime, DateTime EndTime,out string error)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            // Opened before the try block, so a failure to open is not wrapped and Close is not
            // reached.
            dataAccess.Open();
            try
            {
                OutHosPayMoneyDayBalanceStatisticDAO dao = new OutHosPayMoneyDayBalanceStatisticDAO(dataAccess);
                // ExcuteProc sets the out error to an empty string, and nothing else assigns it.
                DataSet ds = ExcuteProc(dao, StartTime, EndTime, out error);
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
        private DataSet ExcuteProc(OutHosPayMoneyDayBalanceStatisticDAO dao, DateTime StartTime, DateTime EndTime,out string error)
        {
            try
            {
                error = string.Empty;
                // The keys become column names of the table. Each value is the charge kind code
                // matched against invoiceid in the invoice money query.
                Dictionary<string, string> iteration = dao.LoadHosInvoiceItem();

                List<string> chargeList = dao.LoadChargeKind();
                // The table shape depends on these lists, so they must be loaded before any row is
                // created.
                DataSet dsIndex = CreateDataSet(iteration.Keys.ToList(), chargeList);
                // All the period queries run once here, and the per-operator loops below only
                // filter them in memory.
                DataSet operatorIdList = dao.LoadOperatorId(StartTime, EndTime);
                DataSet invoiceIdList = dao.GetMinMaxCountInvoiceId(StartTime, EndTime);
                DataSet countInvalidInvoice = dao.GetCountInvalidInvoice(StartTime, EndTime);
                DataSet invalidInvoice = dao.GetInvalidInvoice(StartTime, EndTime);
                // One settle operator is fetched for EndTime and written to every row.
                string settleOperator = dao.GetSettleOperator(EndTime);
                DataSet subtotal = dao.GetSubtotal(StartTime, EndTime);
                DataSet cashAdvance = dao.GetCashAdvance(StartTime, EndTime);
                DataSet chequeAdvance = dao.GetChequeAdvance(StartTime, EndTime);
                DataSet invoiceMoney = dao.GetInvoiceMoney(StartTime, EndTime);
                DataSet chargeKindMoney = dao.GetChargeKindMoney(StartTime, EndTime);

                // With no operators, the table keeps its columns and has no rows.
                if (operatorIdList.Tables[0].Rows.Count > 0)
                {
                    // First pass: writes the fixed columns for each operator. The dynamic columns
                    // stay DBNull until the second pass.
                    foreach (DataRow drOpeartorId in operatorIdList.Tables[0].Rows)
                    {
                        string operatorId = drOpeartorId["OPERATORID"].ToString();
                        DataRow drItem = dsIndex.Tables[0].NewRow();
                        drItem["OperatorName"] = drOpeartorId["OPERATORNAME"].ToString();
                        drItem["OperatorID"] = operatorId;
                        drItem["PayMoneyStartTime"] = StartTime;
                        drItem["PayMoneyEndTime"] = EndTime;
                        // SettleTime is the end of the queried range, not a separately loaded
                        // time.
                        drItem["SettleTime"] = EndTime;
                        drItem["SettleOperator"] = settleOperator;
                        drItem["StartInvoiceID"] = GetStartInvoiceId(invoiceIdList, operatorId);
                        drItem["EndInvaiceID"] = GetEndInvoiceId(invoiceIdList, operatorId);
                        drItem["InvaiceCountAll"] = GetInvoiceCountAll(invoiceIdList, operatorId);
                        drItem["FInvoiceCount"] = GetFInvoiceCountAll(countInvalidInvoice,operatorId);
                        drItem["FInvoiceID"] = GetFInvoiceID(invalidInvoice, operatorId);
                        drItem["Subtotal"] = GetSubtotal(subtotal,operatorId);
                        // PersonalPayment and TCGZ are always zero. The double literals are
                        // converted to the decimal columns on assignment.
                        drItem["PersonalPayment"] =0.00;
                        drItem["TCGZ"] = 0.00;
                        drItem["CashAdvance"] = GetCashAdvance(cashAdvance, operatorId);
                        drItem["ChequeAdvance"] = GetChequeAdvance(chequeAdvance, operatorId);
                        dsIndex.Tables[0].Rows.Add(drItem);
                    }
                    // The second pass finds each row again by OperatorID. It must follow the first
                    // pass because SetOperatorInvoiceMoney changes nothing when no row matches.
                    foreach (DataRow drOpeartorId in operatorIdList.Tables[0].Rows)
                    {
                        string operatorId = drOpeartorId["OPERATORID"].ToString();
                        if (chargeList != null)
                        {
                            // For charge kind columns, the charge kind name is both the invoiceid
                            // filter value in chargeKindMoney and the column name.
                            foreach (string chargeKindItem in chargeList.Distinct())
                            {
                                decimal kindMoney = GetInvoiceMoney(chargeKindMoney, operatorId, chargeKindItem);
                                SetOperatorInvoiceMoney(dsIndex, kindMoney, operatorId, chargeKindItem);
                            }
                        }
                        // For invoice item columns, the key names the column and its mapped charge
                        // kind is the invoiceid filter in invoiceMoney. For example, a key mapped
                        // to "05" gets that operator's InfactMoney for invoiceid "05", or 0 when
                        // there is none.
                        foreach (string invoiceItem in iteration.Keys.ToList())
                            {
                                string chargekind = iteration[invoiceItem];
                                decimal dem =GetInvoiceMoney(invoiceMoney, operatorId,chargekind);
                                SetOperatorInvoiceMoney(dsIndex, dem, operatorId, invoiceItem);//先循环设置所有的操作员总额
                               
                            }
                       
                    }
                }
                return dsIndex;
    }
        catch (Exception e)
        {
            throw new LogonException(e.Message, e);
        }
 }
        /// <summary>
        /// Returns mininvoiceid from the operator's first row in the min/max table as text, or an
        /// empty string when the operator has no row there.
        /// </summary>
        private string GetStartInvoiceId(DataSet ds,string operatorid)
        {
            try
            {
                string result= string.Empty;
                DataRow[] dr = ds.Tables[0].Select("operatorid='" + operatorid + "'");
                if(dr.Length>0)
                {
                    DataRow item = dr[0];
                    return result=item["mininvoiceid"].ToString();
                }
                return result;
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        /// <summary>
        /// Same lookup as GetStartInvoiceId, but it returns maxinvoiceid.
        /// </summary>
        private string GetEndInvoiceId(DataSet ds, string operatorid)
        {
            try
            {
                string result = string.Empty;
                DataRow[] dr = ds.Tables[0].Select("operatorid='" + operatorid + "'");
                if (dr.Length > 0)
                {
                    DataRow item = dr[0];
                    return result = item["maxinvoiceid"].ToString();
                }
                return result;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        /// <summary>
        /// Returns countinvoiceid for the operator, or 0 when there is no row. A DBNull value
        /// becomes an empty string, which Convert.ToInt32 cannot parse, so the call throws and the
        /// error is wrapped.
        /// </summary>
        private int GetInvoiceCountAll(DataSet ds, string operatorid)
        {
            try
            {
                DataRow[] dr = ds.Tables[0].Select("operatorid='" + operatorid + "'");
                if (dr.Length > 0)
                {
                    DataRow item = dr[0];
                    return Convert.ToInt32(item["countinvoiceid"].ToString());
                }
                return 0;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        /// <summary>
        /// Reads the invalid invoice count from the oldInvoice column of the count query, or
        /// returns 0 when the operator has no row.
        /// </summary>
        private int GetFInvoiceCountAll(DataSet ds, string operatorid)
        {
            try
            {
                DataRow[] dr = ds.Tables[0].Select("operatorid='" + operatorid + "'");
                if (dr.Length > 0)
                {
                    DataRow item = dr[0];
                    return Convert.ToInt32(item["oldInvoice"].ToString());
                }
                return 0;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        /// <summary>
        /// Each call replaces the RowFilter of the table's shared DefaultView and then copies the
        /// filtered rows. Each oldInvoice value is followed by a comma, so ids 1001 and 1005 give
        /// "1001,1005,", and no rows give an empty string.
        /// </summary>
        private string GetFInvoiceID(DataSet ds, string operatorid)
        {
            try
            {
                string invoice = string.Empty;
                DataView dv = ds.Tables[0].DefaultView;
                dv.RowFilter = "operatorid='" + operatorid + "'";
                foreach (DataRow dr in dv.ToTable().Rows)
                {
                    invoice += dr["oldInvoice"].ToString()+",";
                }
                return invoice;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        /// <summary>
        /// Returns InfactMoney from the operator's first subtotal row, or 0 when there is none. The
        /// value is parsed from its string form with Convert.ToDecimal.
        /// </summary>
        private decimal GetSubtotal(DataSet ds, string operatorid)
        {
            try
            {
                DataRow[] dr = ds.Tables[0].Select("operatorid='" + operatorid + "'");
                if (dr.Length > 0)
                {
                    DataRow item = dr[0];
                    return Convert.ToDecimal(item["InfactMoney"].ToString());
                }
                return (decimal)0;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        /// <summary>
        /// Same column, default and parsing as GetSubtotal, read from the cash advance query.
        /// </summary>
        private decimal GetCashAdvance(DataSet ds, string operatorid)
        {
            try
            {
                DataRow[] dr = ds.Tables[0].Select("operatorid='" + operatorid + "'");
                if (dr.Length > 0)
                {
                    DataRow item = dr[0];
                    return Convert.ToDecimal(item["InfactMoney"].ToString());
                }
                return (decimal)0;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        /// <summary>
        /// Same column, default and parsing as GetSubtotal, read from the cheque advance query.
        /// </summary>
        private decimal GetChequeAdvance(DataSet ds, string operatorid)
        {
            try
            {
                DataRow[] dr = ds.Tables[0].Select("operatorid='" + operatorid + "'");
                if (dr.Length > 0)
                {
                    DataRow item = dr[0];
                    return Convert.ToDecimal(item["InfactMoney"].ToString());
                }
                return (decimal)0;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        /// <summary>
        /// Matches on both operator and invoiceid and returns the first row's InfactMoney, or 0
        /// when no row matches.
        /// </summary>
        private decimal GetInvoiceMoney(DataSet ds,string operatorid,string invoiceid)
        {
            try
            {
                DataRow[] dr = ds.Tables[0].Select("operatorid='" + operatorid + "' and invoiceid='"+invoiceid+"'");
                if (dr.Length > 0)
                {
                    DataRow item = dr[0];
                    return Convert.ToDecimal(item["InfactMoney"].ToString());
                }
                return (decimal)0;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        /// <summary>
        /// Writes the amount into the named column of the first row whose OperatorID matches. With
        /// duplicate operator ids, only the first such row is updated. A name with no matching
        /// column makes SetField throw.
        /// </summary>
        private void SetOperatorInvoiceMoney(DataSet ds,decimal dem,string operatorid,string invoiceitem)
        {
            try
            {
                DataRow[] dr = ds.Tables[0].Select("OperatorID='" + operatorid + "'");
                if (dr.Length > 0)
                {
                    DataRow item = dr[0];
                    item.SetField(invoiceitem,dem);
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// Sixteen fixed columns come first, then one decimal column for each distinct invoice item
        /// and each distinct charge kind. A dynamic name equal to a column already added makes
        /// Columns.Add throw DuplicateNameException, which is rethrown as LogonException.
        /// </summary>
        private DataSet CreateDataSet(List<string> invoiceList,List<string> chargeKindList)
        {
            try
            {
                DataSet ds = new DataSet();
                DataTable dt = new DataTable("OutHosPayMoneyDayBalanceStatistic");
                dt.Columns.Add("OperatorName", typeof(string));
                dt.Columns.Add("OperatorID", typeof(string));
                dt.Columns.Add("PayMoneyStartTime", typeof(DateTime));
                dt.Columns.Add("PayMoneyEndTime", typeof(DateTime));
                dt.Columns.Add("SettleTime", typeof(DateTime));
                dt.Columns.Add("SettleOperator", typeof(string));
                dt.Columns.Add("StartInvoiceID", typeof(string));
                dt.Columns.Add("EndInvaiceID", typeof(string));
                dt.Columns.Add("InvaiceCountAll", typeof(int));
                dt.Columns.Add("FInvoiceCount", typeof(int));
                dt.Columns.Add("FInvoiceID", typeof(string));
                dt.Columns.Add("Subtotal", typeof(decimal));
                dt.Columns.Add("PersonalPayment", typeof(decimal));
                dt.Columns.Add("TCGZ", typeof(decimal));
                dt.Columns.Add("CashAdvance", typeof(decimal));
                dt.Columns.Add("ChequeAdvance", typeof(decimal));
                // A null list adds no dynamic columns.
                if (invoiceList != null)
                {
                    foreach (string item in invoiceList.Distinct())
                    {
                        string columnName = item;
                        dt.Columns.Add(columnName, typeof(decimal));
                    }
                }
                if (chargeKindList != null)
                {
                    foreach (string item in chargeKindList.Distinct())
                    {
                        string columnName = item;
                        dt.Columns.Add(columnName, typeof(decimal));
                    }
                }
                ds.Tables.Add(dt);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// Rounds to the given number of decimal places through DecimalRound.Round.
        /// </summary>
        private decimal DecimalToRound(decimal deci, int length)
        {
            return DecimalRound.Round(deci, length);
        }
        

    }
}
