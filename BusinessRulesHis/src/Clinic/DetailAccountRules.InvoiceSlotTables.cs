/*
 * Flattens outpatient detail-account lines into wide DataTables of invoice data. Each method opens
 * its own data access and closes it in a finally block. The two slot builders sort the lines by
 * INVOICEID and look up the executing office and window name for each line. Each line then merges
 * into a matching slot of a row with the same first invoice number, takes the next free slot of
 * the last row, or starts a new row. A counter j, shared across lines, tracks the slots used in
 * the last row, so input order matters. The third method makes one row per invoice with a money
 * and self-pay column pair per invoice item, and every method rethrows failures as LogonException.
 */
using System;
using System.Data;
using EntityDAO.His.Clinic;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;
using EntityDAO.His.Pharmacy;
using Sylatro.Framework.Common;

namespace BusinessRules.His.Clinic
{
	public partial class DetailAccountRules
	{
		/// <summary>
		/// 根据单人账户 查询明细账单
		/// </summary>
		public DataSet BuildInvoiceBySingleBalance(DataSet detailAccountData,int n)
		{
			string strName = string.Empty;
			// Opened before the try, so the finally below closes it on every path that follows,
			// whether a table is returned or an exception is rethrown.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			// This one OfficeDAO on the shared connection serves the executing-office lookup for
			// every source line in the loop below.
			OfficeDAO execOfficeDAO = new OfficeDAO(da);
			// Office and OfficeAddress are overwritten for each source line before they are copied
			// into a slot, so they always describe the current line's executing office.
			string Office ="";
			string OfficeAddress = "";
			try
			{
				// Each of the n slots adds 17 columns suffixed with the slot number, for example
				// 金额1 to 金额n. With n = 3 there are 51 slot columns plus six row-level ones added
				// after the loop. With n of 0 or less there is no slot 1, so writing the first
				// kept line throws and is rethrown as LogonException.
				DataTable dt = new DataTable("BuildInvoice");
				for (int i = 1; i <= n; i++)
				{
					DataColumn dtcol = new DataColumn();
					dtcol = new DataColumn();
					dtcol.DataType = Type.GetType("System.String");
					dtcol.ColumnName = "明细帐号" + i;
					dt.Columns.Add(dtcol);
					dtcol = new DataColumn();
					dtcol.DataType = Type.GetType("System.String");
					dtcol.ColumnName = "发票号" + i;
					dt.Columns.Add(dtcol);
					dtcol = new DataColumn();
					dtcol.DataType = Type.GetType("System.String");
					dtcol.ColumnName = "摘要" + i;
					dt.Columns.Add(dtcol);
					dtcol = new DataColumn();
					dtcol.DataType = Type.GetType("System.String");
					dtcol.ColumnName = "发票项目" + i;
					dt.Columns.Add(dtcol);
					dtcol = new DataColumn();
					dtcol.DataType = Type.GetType("System.String");
					dtcol.ColumnName = "支付方式" + i;
					dt.Columns.Add(dtcol);
					dtcol = new DataColumn();
					dtcol.DataType = Type.GetType("System.String");
					dtcol.ColumnName = "执行科室ID" + i;
					dt.Columns.Add(dtcol);
					dtcol = new DataColumn();
					dtcol.DataType = Type.GetType("System.String");
					dtcol.ColumnName = "执行科室" + i;
					dt.Columns.Add(dtcol);
                    dtcol = new DataColumn();
                    dtcol.DataType = Type.GetType("System.String");
                    dtcol.ColumnName = "科室位置" + i;
                    dt.Columns.Add(dtcol);
					dtcol = new DataColumn();
					// Money columns in the slot tables are Double, while the per-item table built
					// by the last method uses Decimal.
					dtcol.DataType = Type.GetType("System.Double");
					dtcol.ColumnName = "金额" + i;
					dt.Columns.Add(dtcol);
					dtcol = new DataColumn();
					dtcol.DataType = Type.GetType("System.Double");
					dtcol.ColumnName = "自付金额" + i;
					dt.Columns.Add(dtcol);
					dtcol = new DataColumn();
					dtcol.DataType = Type.GetType("System.String");
					dtcol.ColumnName = "医师" + i;
					dt.Columns.Add(dtcol);
					dtcol = new DataColumn();
					dtcol.DataType = Type.GetType("System.String");
					dtcol.ColumnName = "就诊科室" + i;
					dt.Columns.Add(dtcol);
					dtcol = new DataColumn();
					dtcol.DataType = Type.GetType("System.String");
					dtcol.ColumnName = "划价号" + i;
					dt.Columns.Add(dtcol);
					dtcol = new DataColumn();
					dtcol.DataType = Type.GetType("System.String");
					dtcol.ColumnName = "窗口号" + i;
					dt.Columns.Add(dtcol);
					dtcol = new DataColumn();
					dtcol.DataType = Type.GetType("System.String");
					dtcol.ColumnName = "序号" + i;
					dt.Columns.Add(dtcol);
					dtcol = new DataColumn();
					dtcol.DataType = Type.GetType("System.Double");
					dtcol.ColumnName = "门诊发票工本费" + i;
					dt.Columns.Add(dtcol);
					dtcol = new DataColumn();
					dtcol.DataType = Type.GetType("System.String");
					dtcol.ColumnName = "项目名称" + i;
					dt.Columns.Add(dtcol);
				}
				// These row-level columns are shared by all slots of a row. 账户 and 账户余额 default to
				// 0, and the merge code reads that as not yet set. The three payment totals have
				// no default and are written whenever a row is created.
				DataColumn dtcolmn = new DataColumn();
				dtcolmn.DataType = Type.GetType("System.Double");
				dtcolmn.ColumnName = "账户";
				dtcolmn.DefaultValue = 0;
				dt.Columns.Add(dtcolmn);
				dtcolmn = new DataColumn();
				dtcolmn.DataType = Type.GetType("System.Double");
				dtcolmn.ColumnName = "账户余额";
				dtcolmn.DefaultValue = 0;
				dt.Columns.Add(dtcolmn);
				dtcolmn = new DataColumn();
				dtcolmn.DataType = Type.GetType("System.Double");
				dtcolmn.ColumnName = "统筹支付";
				dt.Columns.Add(dtcolmn);
				dtcolmn = new DataColumn();
				dtcolmn.DataType = Type.GetType("System.Double");
				dtcolmn.ColumnName = "现金支付";
				dt.Columns.Add(dtcolmn);
				dtcolmn = new DataColumn();
				dtcolmn.DataType = Type.GetType("System.Double");
				dtcolmn.ColumnName = "账户支付";
				dt.Columns.Add(dtcolmn);
				dtcolmn = new DataColumn();
				dtcolmn.DataType = Type.GetType("System.String");
				dtcolmn.ColumnName = "医保交易号";
				dt.Columns.Add(dtcolmn);
				// When this setting is anything but "1", lines whose CANCELMARK is not "0" are
				// skipped and never reach the result.
				string showZeroBill = SystemInfo.SystemConfigs["门诊退费是否打印负票"].DefaultValue.Trim();
				DataRow newRow;
				// j counts the slots used in the last row of dt. It goes back to 1 whenever a new
				// row starts and rises only when that last row takes a new slot.
				int j = 1;
				// Sorting by INVOICEID keeps an invoice's lines consecutive. So when the next line
				// of an invoice arrives, the row holding its newest slots is the last row of dt.
				foreach (DataRow dr in detailAccountData.Tables[0].Select("", "INVOICEID"))
				{
					if (showZeroBill != "1" && dr["CANCELMARK"].ToString().Trim() != "0")
						continue;
					// This flag turns true once the line has been merged or placed. From then on
					// the row scan skips the remaining rows, so only one row receives this line.
					bool alreadyInsert = false;
					string officeId = dr["EXECOFFICEID"].ToString().Trim();
					OfficeDAO officeDAO = new OfficeDAO(da);
					PharmacyWindowDAO windowDAO = new PharmacyWindowDAO(da);
					// The window name stays empty when FindWindowInfo returns no rows for this
					// office and window pair.
					DataSet dsWindow=windowDAO.FindWindowInfo(officeId,dr["WINDOWID"].ToString());
					string transWindowName="";
					if(dsWindow.Tables[0].Rows.Count!=0)
					{
						transWindowName = dsWindow.Tables[0].Rows[0]["WINDOWNAME"].ToString();
					}
					string summary = dr["SUMMARY"].ToString().Trim();
					string invoiceId = dr["INVOICEID"].ToString().Trim();
					string detailAccountId=dr["DETAILACCOUNTID"].ToString().Trim();
					string eipenums=dr["ECIPENUM"].ToString().Trim();
					string oldOrderId=dr["OLDORDERID"].ToString().Trim();
					// FindByPrimaryKey must return at least one row. An unknown EXECOFFICEID makes
					// Rows[0] throw, and the exception is rethrown as LogonException.
					DataSet ds = execOfficeDAO.FindByPrimaryKey(dr["EXECOFFICEID"]);
					Office=ds.Tables[0].Rows[0]["OFFICE"].ToString().Trim();
					OfficeAddress=ds.Tables[0].Rows[0]["OFFICEADDRESS"].ToString().Trim();
					foreach (DataRow dr2 in dt.Rows)
					{
						// Candidates are rows whose first slot holds this invoice number. Rows
						// opened by overflow hold it too, so a line can still merge into an
						// earlier row of the same invoice.
						if (!alreadyInsert && dr2["发票号1"].ToString() == invoiceId)
						{
							for (int i = 1; i <= n; i++)
							{
								// Both branches match a slot on summary and executing office ID.
								// So lines with the same summary from the same office add up in
								// one slot whatever their ITEMID.
								if (dr["ITEMID"].ToString().Trim() == "01" || dr["ITEMID"].ToString().Trim() == "02" ||
									dr["ITEMID"].ToString().Trim() == "03" || dr["ITEMID"].ToString().Trim() == "04")
								{
									if (dr2["摘要" + i].ToString().Trim() == summary && dr2["执行科室ID" + i].ToString().Trim() == officeId)
									{
										// Only 金额 and 自付金额 are summed. The slot's other fields
										// keep the values of the first line placed there.
										dr2["金额" + i] = Convert.ToDouble(dr2["金额" + i]) + Convert.ToDouble(dr["MONEY"]);
										dr2["自付金额" + i] = Convert.ToDouble(dr2["自付金额" + i]) + Convert.ToDouble(dr["SELFMONEY"]);
										// 账户 and 账户余额 take the values of the first line that finds
										// 账户 at 0. Once 账户 holds anything else, later lines leave
										// both alone, while 账户支付 below keeps summing.
										if(dr2["账户"].ToString().Trim()=="0")
										{
											dr2["账户"] = dr["ACCOUNTDEFRAY"];
											dr2["账户余额"] = dr["ACCOUNTBALANCE"];
										}
										alreadyInsert = true;
										break;
									}
								}
								else
								{
									if (dr2["摘要" + i].ToString().Trim() == summary && dr2["执行科室ID" + i].ToString().Trim() == officeId)
									{
										dr2["金额" + i] = Convert.ToDouble(dr2["金额" + i]) + Convert.ToDouble(dr["MONEY"]);
										dr2["自付金额" + i] = Convert.ToDouble(dr2["自付金额" + i]) + Convert.ToDouble(dr["SELFMONEY"]);
										if(dr2["账户"].ToString().Trim()=="0")
										{
											dr2["账户"] = dr["ACCOUNTDEFRAY"];
											dr2["账户余额"] = dr["ACCOUNTBALANCE"];
										}
										alreadyInsert = true;
										break;
									}
								}
							}
							// A new slot is taken only in the last row of dt. For example, with n
							// = 2, lines A/10, B/20, A/10 and C/30 of one invoice fill slot 1 with
							// A (two amounts summed) and slot 2 with B. C then pushes j to 3 and
							// starts a new row.
							if (!alreadyInsert && dr2 == dt.Rows[dt.Rows.Count - 1])
							{
								j = j + 1;
								// Once j passes n, nothing is written here and alreadyInsert stays
								// false, so the block after the row scan opens a new row for this
								// line.
								if (j <= n)
								{
									dr2.BeginEdit();
									dr2["明细帐号" + j] = dr["DETAILACCOUNTID"];
									dr2["发票号" + j] = dr["INVOICEID"].ToString().Trim();
									dr2["摘要" + j] = dr["SUMMARY"];
									dr2["发票项目" + j] = dr["INVOICEITEM"];
									dr2["支付方式" + j] = dr["BALANCEMODE"];
									dr2["执行科室ID" + j] = dr["EXECOFFICEID"];
									dr2["执行科室" + j] = Office;
									dr2["科室位置" + j] = OfficeAddress;
									dr2["金额" + j] = dr["MONEY"];
									dr2["就诊科室" + j] = dr["REGISTEROFFICEID"];
									dr2["医师" + j] = dr["DOCTORID"];
									dr2["自付金额" + j] = dr["SELFMONEY"];
									dr2["划价号" + j] = dr["ECIPENUM"];
									dr2["窗口号" + j] = transWindowName;
									dr2["门诊发票工本费" + j] = dr["BILLFEE"];
									dr2["序号" + j] = dr["OLDORDERID"];
									// 项目名称 falls back to SUMMARY when UNITENAME is empty or
									// DBNull, since DBNull converts to an empty string.
									if (dr["UNITENAME"].ToString() != String.Empty)
									{
										dr2["项目名称" + j] = dr["UNITENAME"];
									}
									else
									{
										dr2["项目名称" + j] = dr["SUMMARY"];
									}
									if(dr2["账户"].ToString().Trim()=="0")
									{
										dr2["账户"] = dr["ACCOUNTDEFRAY"];
										dr2["账户余额"] = dr["ACCOUNTBALANCE"];
									}
									dr2.EndEdit();
									alreadyInsert = true;
								}
							}
							// Payment totals add up per line, including lines merged into an
							// existing slot. Only the row that takes the line receives the
							// addition.
							if (alreadyInsert)
							{
								dr2["统筹支付"] = Convert.ToDouble(dr2["统筹支付"]) + Convert.ToDouble(dr["DISCOUNTDEFRAY"]);
								dr2["现金支付"] = Convert.ToDouble(dr2["现金支付"]) + Convert.ToDouble(dr["CASHDEFRAY"]);
								dr2["账户支付"] = Convert.ToDouble(dr2["账户支付"]) + Convert.ToDouble(dr["ACCOUNTDEFRAY"]);
							}
							// Written on every candidate row this line reaches, whether or not the
							// line lands there. Each such row ends with the BALANCEMARK of the
							// latest line that reached it.
							dr2["医保交易号"] = dr["BALANCEMARK"];
						}
					}
					// No slot matched and none was free, so the line opens a new row in slot 1.
					// Its row-level values are assigned directly rather than added.
					if (!alreadyInsert)
					{
						j = 1;
						newRow = dt.NewRow();
						newRow["明细帐号" + j] = dr["DETAILACCOUNTID"];
						newRow["发票号" + j] = dr["INVOICEID"].ToString().Trim();
						newRow["摘要" + j] = dr["SUMMARY"];
						newRow["发票项目" + j] = dr["INVOICEITEM"];
						newRow["支付方式" + j] = dr["BALANCEMODE"];
						newRow["执行科室ID" + j] = dr["EXECOFFICEID"];
						newRow["执行科室" + j] = Office;
						newRow["科室位置" + j] = OfficeAddress;
						newRow["金额" + j] = dr["MONEY"];
						newRow["就诊科室" + j] = dr["REGISTEROFFICEID"];
						newRow["医师" + j] = dr["DOCTORID"];
						newRow["自付金额" + j] = dr["SELFMONEY"];
						newRow["划价号" + j] = dr["ECIPENUM"];
						newRow["窗口号" + j] = transWindowName;
						newRow["门诊发票工本费" + j] = dr["BILLFEE"];
						newRow["序号" + j] = dr["OLDORDERID"];
						if (dr["UNITENAME"].ToString() != String.Empty)
						{
							newRow["项目名称" + j] = dr["UNITENAME"];
						}
                        else
                        {
                            newRow["项目名称" + j] = dr["SUMMARY"];
                        }
						// The new row's totals start from this line's values. Later lines merged
						// into the row add to 统筹支付, 现金支付 and 账户支付, but 账户 changes only while it is
						// still 0.
						newRow["账户"] = dr["ACCOUNTDEFRAY"];
						newRow["账户余额"] = dr["ACCOUNTBALANCE"];
						newRow["统筹支付"] = dr["DISCOUNTDEFRAY"];
						newRow["现金支付"] = dr["CASHDEFRAY"];
						newRow["账户支付"] = dr["ACCOUNTDEFRAY"];
						newRow["医保交易号"] = dr["BALANCEMARK"];
						dt.Rows.Add(newRow);
	
					}
				}
				// The result is one table whose rows follow the INVOICEID order of the source. An
				// invoice with more distinct slots than n spans several rows.
				DataSet newds = new DataSet();
				newds.Tables.Add(dt);
				return newds;
			}
			catch (Exception ex)
			{
				// Any failure, including a missing office row or an unknown column, reaches the
				// caller as LogonException with the original exception kept as the inner one.
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}
		}
		/// <summary>
		/// 创建发票
		/// </summary>
        public DataSet BuildInvoice(DataSet detailAccountData, int n, string strOldInvoiceID)
		{
            string strName = string.Empty;
            // This method opens its own connection and closes it in the finally block, the same
            // way as BuildInvoiceBySingleBalance.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            OfficeDAO officeDAO = new OfficeDAO(da);
			string Office="";
			string OfficeAddress="";
            try
            {
                // Slots use the same 17-column layout as BuildInvoiceBySingleBalance, except that
                // 原始发票号 replaces 支付方式. There are no row-level account or payment columns.
                DataTable dt = new DataTable("BuildInvoice");
                DataColumn dtcol;
                for (int i = 1; i <= n; i++)
                {
                    dtcol = new DataColumn();
                    dtcol.DataType = Type.GetType("System.String");
                    dtcol.ColumnName = "明细帐号" + i;
                    dt.Columns.Add(dtcol);
                    dtcol = new DataColumn();
                    dtcol.DataType = Type.GetType("System.String");
                    dtcol.ColumnName = "原始发票号" + i;
                    dt.Columns.Add(dtcol);
                    dtcol = new DataColumn();
                    dtcol.DataType = Type.GetType("System.String");
                    dtcol.ColumnName = "发票号" + i;
                    dt.Columns.Add(dtcol);
                    dtcol = new DataColumn();
                    dtcol.DataType = Type.GetType("System.String");
                    dtcol.ColumnName = "摘要" + i;
                    dt.Columns.Add(dtcol);
                    dtcol = new DataColumn();
                    dtcol.DataType = Type.GetType("System.String");
                    dtcol.ColumnName = "发票项目" + i;
                    dt.Columns.Add(dtcol);
                    dtcol = new DataColumn();
                    dtcol.DataType = Type.GetType("System.String");
                    dtcol.ColumnName = "执行科室ID" + i;
                    dt.Columns.Add(dtcol);
                    dtcol = new DataColumn();
                    dtcol.DataType = Type.GetType("System.String");
                    dtcol.ColumnName = "执行科室" + i;
                    dt.Columns.Add(dtcol);
                    dtcol = new DataColumn();
                    dtcol.DataType = Type.GetType("System.String");
                    dtcol.ColumnName = "科室位置" + i;
                    dt.Columns.Add(dtcol);                    
                    dtcol = new DataColumn();
                    dtcol.DataType = Type.GetType("System.Double");
                    dtcol.ColumnName = "金额" + i;
                    dt.Columns.Add(dtcol);
                    dtcol = new DataColumn();
                    dtcol.DataType = Type.GetType("System.Double");
                    dtcol.ColumnName = "自付金额" + i;
                    dt.Columns.Add(dtcol);
                    dtcol = new DataColumn();
                    dtcol.DataType = Type.GetType("System.String");
                    dtcol.ColumnName = "医师" + i;
                    dt.Columns.Add(dtcol);
                    dtcol = new DataColumn();
                    dtcol.DataType = Type.GetType("System.String");
                    dtcol.ColumnName = "就诊科室" + i;
                    dt.Columns.Add(dtcol);
                    dtcol = new DataColumn();
                    dtcol.DataType = Type.GetType("System.String");
                    dtcol.ColumnName = "划价号" + i;
                    dt.Columns.Add(dtcol);
					dtcol = new DataColumn();
					dtcol.DataType = Type.GetType("System.String");
					dtcol.ColumnName = "窗口号" + i;
					dt.Columns.Add(dtcol);
					dtcol = new DataColumn();
					dtcol.DataType = Type.GetType("System.String");
					dtcol.ColumnName = "序号" + i;
					dt.Columns.Add(dtcol);
					dtcol = new DataColumn();
					dtcol.DataType = Type.GetType("System.Double");
					dtcol.ColumnName = "门诊发票工本费" + i;
					dt.Columns.Add(dtcol);
					dtcol = new DataColumn();
					dtcol.DataType = Type.GetType("System.String");
					dtcol.ColumnName = "项目名称" + i;
					dt.Columns.Add(dtcol);
                }
                DataRow newRow;
                int j = 1;
                // Unlike BuildInvoiceBySingleBalance, every line is kept whatever its CANCELMARK.
                // j follows the same last-row rule.
                foreach (DataRow dr in detailAccountData.Tables[0].Select("", "INVOICEID"))
                {
                    bool alreadyInsert = false;
					string officeId = dr["EXECOFFICEID"].ToString().Trim();
					PharmacyWindowDAO windowDAO = new PharmacyWindowDAO(da);
					DataSet dsWindow=windowDAO.FindWindowInfo(officeId,dr["WINDOWID"].ToString());
					string transWindowName="";
					if(dsWindow.Tables[0].Rows.Count!=0)
					{
						transWindowName = dsWindow.Tables[0].Rows[0]["WINDOWNAME"].ToString();
					}
                    string summary = dr["SUMMARY"].ToString().Trim();
                    string invoiceId = dr["INVOICEID"].ToString().Trim();
                    string detailAccountId = dr["DETAILACCOUNTID"].ToString().Trim();
                    string eipenums = dr["ECIPENUM"].ToString().Trim();
					string oldOrderId=dr["OLDORDERID"].ToString().Trim();
                    DataSet ds = officeDAO.FindByPrimaryKey(dr["EXECOFFICEID"]);
					Office = ds.Tables[0].Rows[0]["OFFICE"].ToString().Trim();
					OfficeAddress = ds.Tables[0].Rows[0]["OFFICEADDRESS"].ToString().Trim();
                    foreach (DataRow dr2 in dt.Rows)
                    {
                        // This test does not check alreadyInsert. The slot scan runs on every row
                        // whose first slot holds this invoice number, not only until the first
                        // match.
                        if (dr2["发票号1"].ToString() == invoiceId)
                        {
                            for (int i = 1; i <= n; i++)
                            {
                                // For ITEMID 01 to 04, a slot matches only if it also holds the
                                // same detail account ID, so these lines from different detail
                                // accounts get separate slots. Other items merge on summary and
                                // executing office alone.
                                if (dr["ITEMID"].ToString().Trim() == "01" || dr["ITEMID"].ToString().Trim() == "02" ||
                                    dr["ITEMID"].ToString().Trim() == "03" || dr["ITEMID"].ToString().Trim() == "04")
                                {
                                    if (dr2["摘要" + i].ToString().Trim() == summary && dr2["执行科室ID" + i].ToString().Trim() == officeId && dr2["明细帐号" + i].ToString().Trim() == detailAccountId)
                                    {
                                        dr2["金额" + i] = Convert.ToDouble(dr2["金额" + i]) + Convert.ToDouble(dr["MONEY"]);
                                        dr2["自付金额" + i] = Convert.ToDouble(dr2["自付金额" + i]) + Convert.ToDouble(dr["SELFMONEY"]);
                                        alreadyInsert = true;                                       
                                        break;
                                    }
                                }
                                else
                                {
                                    if (dr2["摘要" + i].ToString().Trim() == summary && dr2["执行科室ID" + i].ToString().Trim() == officeId)
                                    {
                                        dr2["金额" + i] = Convert.ToDouble(dr2["金额" + i]) + Convert.ToDouble(dr["MONEY"]);
                                        dr2["自付金额" + i] = Convert.ToDouble(dr2["自付金额" + i]) + Convert.ToDouble(dr["SELFMONEY"]);
                                        alreadyInsert = true;
                                        break;
                                    }
                                }
                            }
                            // As in the other builder, a free slot is taken only in the last row.
                            // Once j passes n, the line falls through to a new row.
                            if (!alreadyInsert && dr2 == dt.Rows[dt.Rows.Count - 1])
                            {
                                j = j + 1;
                                if (j <= n)
                                {
                                    dr2.BeginEdit();
                                    dr2["明细帐号" + j] = dr["DETAILACCOUNTID"];
                                    // Every slot filled by this call, here and in new rows,
                                    // carries the same strOldInvoiceID passed in by the caller.
                                    dr2["原始发票号" + j] = strOldInvoiceID;
                                    dr2["发票号" + j] = dr["INVOICEID"];
                                    dr2["摘要" + j] = dr["SUMMARY"];
                                    dr2["发票项目" + j] = dr["INVOICEITEM"];
                                    dr2["执行科室ID" + j] = dr["EXECOFFICEID"];
                                    dr2["执行科室" + j] = Office;
                                    dr2["科室位置" + j] = OfficeAddress;
                                    dr2["金额" + j] = dr["MONEY"];
                                    dr2["就诊科室" + j] = dr["REGISTEROFFICEID"];
                                    dr2["医师" + j] = dr["DOCTORID"];
                                    dr2["自付金额" + j] = dr["SELFMONEY"];
                                    dr2["划价号" + j] = dr["ECIPENUM"];
									dr2["门诊发票工本费"+j]=dr["BILLFEE"];
									dr2["窗口号"+j]=transWindowName;
									dr2["序号"+j]=dr["OLDORDERID"];
									if (dr["UNITENAME"].ToString() != String.Empty)
									{
										dr2["项目名称" + j] = dr["UNITENAME"];
									}
									else
									{
										dr2["项目名称" + j] = dr["SUMMARY"];
									}
                                    dr2.EndEdit();
                                    alreadyInsert = true;
                                }
                            }
                        }
                    }
                    if (!alreadyInsert)
                    {
                        // Restarting j at 1 makes this row the one whose free slots the next lines
                        // of the invoice will fill.
                        j = 1;
                        newRow = dt.NewRow();
                        newRow["明细帐号" + j] = dr["DETAILACCOUNTID"];
                        newRow["原始发票号" + j] = strOldInvoiceID;
                        newRow["发票号" + j] = dr["INVOICEID"];
                        newRow["摘要" + j] = dr["SUMMARY"];
                        newRow["发票项目" + j] = dr["INVOICEITEM"];
                        newRow["执行科室ID" + j] = dr["EXECOFFICEID"];
                        newRow["执行科室" + j] = Office;
                        newRow["科室位置" + j] = OfficeAddress;
                        newRow["金额" + j] = dr["MONEY"];
                        newRow["就诊科室" + j] = dr["REGISTEROFFICEID"];
                        newRow["医师" + j] = dr["DOCTORID"];
                        newRow["自付金额" + j] = dr["SELFMONEY"];
                        newRow["划价号" + j] = dr["ECIPENUM"];
						newRow["门诊发票工本费"+j]=dr["BILLFEE"];
						newRow["窗口号"+j]=transWindowName;
						newRow["序号"+j]=dr["OLDORDERID"];
						if (dr["UNITENAME"].ToString() != String.Empty)
						{
							newRow["项目名称" + j] = dr["UNITENAME"];
						}
                        else
                        {
                            newRow["项目名称" + j] = dr["SUMMARY"];
                        }
                        dt.Rows.Add(newRow);
                    }
                }
                DataSet newds = new DataSet();
                newds.Tables.Add(dt);
                // The caller gets a DataSet holding only this table. Slots that were never filled
                // stay DBNull.
                return newds;
            }
            catch (Exception ex)
            {
                // Failures are rethrown as LogonException with the original exception kept as the
                // inner one, and the connection is closed in the finally block.
                throw new LogonException(ex.Message, ex);
            }
			finally
            {
                da.Close();
            }
		}
		/// <summary>
		/// 创建科室项目虚拟发票
		/// </summary>
		public DataSet BuildInvoice(DataSet dsDetailAccount)
		{
			// This method uses one connection for reading the invoice item list and closes it in
			// the finally block.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
			DetailAccountDAO detailAccountDAO = new DetailAccountDAO(da);
			ClinicInvoiceDAO invoiceDAO = new ClinicInvoiceDAO(da);
			DataSet dsInvoiceItem = new DataSet();
			DataRow rowInvoice;
			DataTable dt = new DataTable();
			// FindAllByID supplies the invoice items that become money columns. A line charged to
			// an item missing from this list has no column, so the row indexer throws.
			dsInvoiceItem = invoiceDAO.FindAllByID();
			DataColumn dtcol;
			// Each item gets a pair of columns, for example 某项 and 某项自付. A duplicate INVOICEITEM
			// name makes Columns.Add throw, and the exception is rethrown as LogonException.
			foreach (DataRow aRow in dsInvoiceItem.Tables[0].Rows)
			{
				dtcol = new DataColumn();

				dtcol.ColumnName = aRow["INVOICEITEM"].ToString().Trim();
				dtcol.DataType = Type.GetType("System.Decimal");
				// The 0 default lets the first addition into an item column start from zero.
				// Convert.ToDecimal would reject the DBNull found there without it.
				dtcol.DefaultValue = 0;
				dt.Columns.Add(dtcol);

				dtcol = new DataColumn();

				dtcol.ColumnName = aRow["INVOICEITEM"].ToString().Trim() + "自付";
				dtcol.DataType = Type.GetType("System.Decimal");
				dtcol.DefaultValue = 0;
				dt.Columns.Add(dtcol);
			}
			// Four fixed columns follow the item pairs: the invoice number, the two totals and the
			// doctor.
			dtcol = new DataColumn();
            
			dtcol.ColumnName = "发票号";
			dtcol.DataType = Type.GetType("System.String");
			dt.Columns.Add(dtcol);

			dtcol = new DataColumn();

			// Both totals default to 0 so that the running additions below can start without a
			// null check.
			dtcol.ColumnName = "实收合计";
			dtcol.DataType = Type.GetType("System.Decimal");
			dtcol.DefaultValue = 0;
			dt.Columns.Add(dtcol);

			dtcol = new DataColumn();

			dtcol.ColumnName = "应收合计";
			dtcol.DataType = Type.GetType("System.Decimal");
			dtcol.DefaultValue = 0;
			dt.Columns.Add(dtcol);
			dtcol = new DataColumn();

			dtcol.ColumnName = "医师";
			dtcol.DataType = Type.GetType("System.String");
			dt.Columns.Add(dtcol);

			// Each invoice is built in full the first time one of its lines is met. Later lines of
			// that invoice find the existing row through the 发票号 filter and are skipped.
			foreach (DataRow aRow in dsDetailAccount.Tables[0].Select("", "INVOICEID"))
			{
				DataRow dr = aRow;
				string invoiceID = dr["INVOICEID"].ToString().Trim();
				DataRow[] rows = dt.Select("发票号 = '" + invoiceID + "'");
				if (rows.Length <= 0)
				{
					rowInvoice = dt.NewRow();
					rowInvoice.BeginEdit();
					rowInvoice["发票号"] = invoiceID;
					// 医师 comes from the first row of the whole source table, not from this
					// invoice's lines, so every invoice row carries the same doctor.
					rowInvoice["医师"] = dsDetailAccount.Tables[0].Rows[0]["DOCTORID"].ToString().Trim();
					rowInvoice.EndEdit();
					dt.Rows.Add(rowInvoice);

					// For example, an invoice with an item P line (money 30, self-pay 10) and an
					// item Q line (money 50, self-pay 50) ends with P = 30, P自付 = 10, Q = 50, Q自付
					// = 50, 实收合计 = 80 and 应收合计 = 60.
					foreach (DataRow dr1 in dsDetailAccount.Tables[0].Select("INVOICEID = '" + invoiceID + "'"))
					{
						rowInvoice.BeginEdit();
						// For ITEMID 01 to 04, the column is chosen by SUMMARY, so the summary
						// text must equal an invoice item name. Otherwise indexing the row throws,
						// and the exception is rethrown as LogonException.
						if (dr1["ITEMID"].ToString().Trim() == "01" || dr1["ITEMID"].ToString().Trim() == "02" ||
							dr1["ITEMID"].ToString().Trim() == "03" || dr1["ITEMID"].ToString().Trim() == "04")
						{
							rowInvoice[dr1["SUMMARY"].ToString().Trim()] =
								Convert.ToDecimal(rowInvoice[dr1["SUMMARY"].ToString().Trim()]) + Convert.ToDecimal(dr1["MONEY"]);
							rowInvoice[dr1["SUMMARY"].ToString().Trim() + "自付"] =
								Convert.ToDecimal(rowInvoice[dr1["SUMMARY"].ToString().Trim() + "自付"]) + Convert.ToDecimal(dr1["SELFMONEY"]);
						}
						else
						{
							// Lines outside ITEMID 01 to 04 are filed under their INVOICEITEM
							// name, which must equal one of the columns built from FindAllByID.
							rowInvoice[dr1["INVOICEITEM"].ToString().Trim()] =
								Convert.ToDecimal(rowInvoice[dr1["INVOICEITEM"].ToString().Trim()]) + Convert.ToDecimal(dr1["MONEY"]);
							rowInvoice[dr1["INVOICEITEM"].ToString().Trim() + "自付"] =
								Convert.ToDecimal(rowInvoice[dr1["INVOICEITEM"].ToString().Trim() + "自付"]) + Convert.ToDecimal(dr1["SELFMONEY"]);
						}
						// 实收合计 sums MONEY and 应收合计 sums SELFMONEY over all lines of the invoice,
						// whichever item column they went to.
						rowInvoice["实收合计"] =
							Convert.ToDecimal(rowInvoice["实收合计"]) + Convert.ToDecimal(dr1["MONEY"]);
						rowInvoice["应收合计"] =
							Convert.ToDecimal(rowInvoice["应收合计"]) + Convert.ToDecimal(dr1["SELFMONEY"]);

						rowInvoice.EndEdit();
					}
				}
			}
			// The try covers the loops above, so the finally block closes the connection
			// opened at the start on both success and failure.
				DataSet newds = new DataSet();
				// The result has one row per distinct INVOICEID, in sorted order. An empty source
				// gives a table with columns only.
				newds.Tables.Add(dt);
				return newds;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}
		}
	}
}
