/*
 * Gives the business layer its entry points for medicare balance records. Each public method gets
 * a new IDataAccess from DataAccessFactory, opens it, hands it to one or more DAOs and closes it
 * in a finally block. Write methods also begin a SingleTransaction on that connection and pass the
 * same connection to every DAO they call, so the main balance row and its other-info, other-money
 * and detail rows commit or roll back together. Read methods run without a transaction, and two
 * report methods reshape the DAO results in memory by adding columns and summing detail amounts
 * per invoice item. Any exception is rethrown as LogonException, which keeps the original message
 * and the inner exception.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;


namespace BusinessRules.His.Medicare
{

	/// <summary>
	/// Holds no fields, so an instance keeps no state between calls and each method manages the
	/// lifetime of its own connection.
	/// </summary>
	public class MIBalanceInfoRules
	{
		public MIBalanceInfoRules ()
		{
		}		
		/// <summary>
		/// 向数据库表中插入该对象
		/// </summary>
		/// <param name="entityData">数据对象</param>
		/// <returns></returns>
		public void insertEntity(DataSet entityData) 
		{
			// The connection and transaction are created before the try, so the DAO insert, the
			// commit and the rollback all act on one open connection. Once the try is entered, the
			// finally closes the connection whether the commit succeeded or not.
			IDataAccess m_DataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			SingleTransaction m_SingleTransaction= new SingleTransaction(m_DataAccess);
			m_SingleTransaction.Begin();
			try
			{
				EntityDAO.His.Medicare.MIBalanceInfoDAO entitydao = new EntityDAO.His.Medicare.MIBalanceInfoDAO(m_DataAccess);
				entitydao.insertEntity(entityData);
				m_SingleTransaction.Commit();
			}
			catch (Exception e)
			{
				// Rollback undoes any partial insert before the error is rethrown as
				// LogonException. The original exception is kept as the inner one, so its stack
				// trace is still available to the caller.
				m_SingleTransaction.Rollback();
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				m_DataAccess.Close();
			}
		} 

		/// <summary>
		/// 更新数据库表中一行对象数据
		/// </summary>
		/// <param name="entityData">数据对象</param>
		/// <returns></returns>
		public void updateEntity(DataSet entityData) 
		{
			// Follows the same open, begin, commit pattern as insertEntity, and only the DAO call
			// differs. Any change to connection or transaction handling has to be repeated in each
			// write method.
			IDataAccess m_DataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			SingleTransaction m_SingleTransaction= new SingleTransaction(m_DataAccess);
			m_SingleTransaction.Begin();
			try
			{
				EntityDAO.His.Medicare.MIBalanceInfoDAO entitydao = new EntityDAO.His.Medicare.MIBalanceInfoDAO(m_DataAccess);
				entitydao.updateEntity(entityData);
				m_SingleTransaction.Commit();
			}
			catch (Exception e)
			{
				m_SingleTransaction.Rollback();
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				m_DataAccess.Close();
			}
		} 

		/// <summary>
		/// 删除数据库表中一行对象数据
		/// </summary>
		/// <param name="entityData">数据对象</param>
		/// <returns></returns>
		public void deleteEntity(DataSet entityData) 
		{
			// Runs the DAO delete inside its own transaction. A failure rolls back and reaches the
			// caller as LogonException.
			IDataAccess m_DataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			SingleTransaction m_SingleTransaction= new SingleTransaction(m_DataAccess);
			m_SingleTransaction.Begin();
			try
			{
				EntityDAO.His.Medicare.MIBalanceInfoDAO entitydao = new EntityDAO.His.Medicare.MIBalanceInfoDAO(m_DataAccess);
				entitydao.deleteEntity(entityData);
				m_SingleTransaction.Commit();
			}
			catch (Exception e)
			{
				m_SingleTransaction.Rollback();
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				m_DataAccess.Close();
			}
		} 
	
		/// <summary>
		/// 根据主键返回一条结果数据
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(object strKeyValue) 
		{
			// The lookup runs without a transaction. The DataSet is returned from inside the try,
			// but the finally still closes the connection first, so the caller always works with
			// the result after the connection is closed.
			IDataAccess m_DataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try
			{
				EntityDAO.His.Medicare.MIBalanceInfoDAO dao = new EntityDAO.His.Medicare.MIBalanceInfoDAO(m_DataAccess);
				return dao.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception e)
			{
				// Read errors are wrapped the same way as write errors, so callers catch
				// LogonException in both cases.
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

		/// <summary>
		/// This overload passes an ArrayList of key values to the DAO overload that takes an
		/// ArrayList. The list is handed over as is.
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue) 
		{
			IDataAccess m_DataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try
			{
				EntityDAO.His.Medicare.MIBalanceInfoDAO dao = new EntityDAO.His.Medicare.MIBalanceInfoDAO(m_DataAccess);
				return dao.FindByPrimaryKey(KeyValue);
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

		/// <summary>
		/// Read-only lookup by invoice ID, run without a transaction.
		/// </summary>
		public DataSet FindByInvoiceID(string invoiceID)
		{
			IDataAccess m_DataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try
			{
				EntityDAO.His.Medicare.MIBalanceInfoDAO dao = new EntityDAO.His.Medicare.MIBalanceInfoDAO(m_DataAccess);
				return dao.FindByInvoiceID(invoiceID);
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

		/// <summary>
		/// inhosid and currentInhosMark are forwarded to the DAO as given. The same pair, as
		/// INHOSID and CURRENTINHOSMARK, is the key the report methods below use to match rows.
		/// </summary>
		public DataSet FindByInhosID(string inhosid,int currentInhosMark)
		{
			IDataAccess m_DataAccessHis = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
			m_DataAccessHis.Open();
			try
			{       
				EntityDAO.His.Medicare.MIBalanceInfoDAO dao = new EntityDAO.His.Medicare.MIBalanceInfoDAO(m_DataAccessHis);
				return dao.FindByInhosID(inhosid,currentInhosMark);
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				m_DataAccessHis.Close();
			}
		}
		/// <summary>
		/// Unlike the other write methods, this one begins no SingleTransaction, so there is no
		/// commit or rollback call around the DAO delete.
		/// </summary>
		public void DeleteInfoByInhosID(string inhosid, int currentInhosMark)
		{
			IDataAccess m_DataAccessHis = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
			m_DataAccessHis.Open();
			try
			{       
				EntityDAO.His.Medicare.MIBalanceInfoDAO dao = new EntityDAO.His.Medicare.MIBalanceInfoDAO(m_DataAccessHis);
				dao.DeleteInfoByInhosID(inhosid,currentInhosMark);
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				m_DataAccessHis.Close();
			}

		}
		/// <summary>
		/// Searches by medicare number, medtype and balanceSign. The two-argument overload further
		/// down leaves out balanceSign.
		/// </summary>
		public DataSet FindBalanceInfoByMedicareNO(string medicareNo,string medtype,string balanceSign)
		{
			IDataAccess m_DataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try
			{
				EntityDAO.His.Medicare.MIBalanceInfoDAO dao = new EntityDAO.His.Medicare.MIBalanceInfoDAO(m_DataAccess);
				return dao.FindBalanceInfoByMedicareNO(medicareNo,medtype,balanceSign);
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

		 /// <summary>
        /// 通过medicareNo查询一卡通余额
        /// </summary>
        /// <param name="medicareNo"></param>
        /// <returns></returns>
        public DataSet FindInhosBalanceInfoByMedicareNO(string medicareNo, string medtype, string balanceSign)
        {
            // Has the same shape as FindBalanceInfoByMedicareNO, but calls the DAO's
            // FindInhosBalanceInfoByMedicareNO with the same three arguments.
            IDataAccess m_DataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                EntityDAO.His.Medicare.MIBalanceInfoDAO dao = new EntityDAO.His.Medicare.MIBalanceInfoDAO(m_DataAccess);
                return dao.FindInhosBalanceInfoByMedicareNO(medicareNo, medtype, balanceSign);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// Two-argument overload. Which rows come back without a balanceSign filter is decided
        /// inside the DAO.
        /// </summary>
        public DataSet FindBalanceInfoByMedicareNO(string medicareNo, string medtype)
        {
            IDataAccess m_DataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                EntityDAO.His.Medicare.MIBalanceInfoDAO dao = new EntityDAO.His.Medicare.MIBalanceInfoDAO(m_DataAccess);
                return dao.FindBalanceInfoByMedicareNO(medicareNo, medtype);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
		/// <summary>
		/// columnName is forwarded to the DAO together with the stay key, and its use is decided
		/// there.
		/// </summary>
		public DataSet QueryIBalanceInfo(string inhosid,int currentinhosmark,string  columnName)
		{
			IDataAccess m_DataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try
			{
				EntityDAO.His.Medicare.MIBalanceInfoDAO dao = new EntityDAO.His.Medicare.MIBalanceInfoDAO(m_DataAccess);
				return dao.QueryIBalanceInfo(inhosid,currentinhosmark,columnName);
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

		/// <summary>
		/// Reads other-info rows for one invoice ID, without a transaction.
		/// </summary>
		public DataSet QueryIBalanceOtherInfoByInvoiceID(string invoiceID)
		{
			IDataAccess m_DataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try
			{
				EntityDAO.His.Medicare.MIBalanceInfoDAO dao = new EntityDAO.His.Medicare.MIBalanceInfoDAO(m_DataAccess);
				return dao.QueryIBalanceOtherInfoByInvoiceID(invoiceID);
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

		/// <summary>
		/// 根据发票ID查询门诊余额其他金额信息表
		/// </summary>
		/// <param name="invoiceID"></param>
		/// <returns></returns>
		public DataSet QueryIBalanceOthermoneyInfoByInvoiceID(string invoiceID)
		{
			// Reads other-money rows for one invoice ID, using the same connection pattern as the
			// other lookups.
			IDataAccess m_DataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try
			{
				EntityDAO.His.Medicare.MIBalanceInfoDAO dao = new EntityDAO.His.Medicare.MIBalanceInfoDAO(m_DataAccess);
				return dao.QueryIBalanceOthermoneyInfoByInvoiceID(invoiceID);
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

		/// <summary>
		/// Reads other-info rows by inHosID and currentInHosMark.
		/// </summary>
		public DataSet QueryIBalanceOtherInfoByInHosID(string inHosID, int currentInHosMark)
		{
			IDataAccess m_DataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try
			{
				EntityDAO.His.Medicare.MIBalanceInfoDAO dao = new EntityDAO.His.Medicare.MIBalanceInfoDAO(m_DataAccess);
				return dao.QueryIBalanceOtherInfoByInHosID(inHosID, currentInHosMark);
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				m_DataAccess.Close();
			}
		}
		/// <summary>
		/// 根据住院流水号查询住院结算信息
		/// </summary>
		/// <param name="inHosID"></param>
		/// <param name="currentInHosMark"></param>
		/// <returns></returns>
		public DataSet QueryIBalanceOthermoneyInfoByInHosID(string inHosID,int currentInHosMark)
		{
			// Reads other-money rows by the same inHosID and currentInHosMark pair.
			IDataAccess m_DataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try
			{
				EntityDAO.His.Medicare.MIBalanceInfoDAO dao = new EntityDAO.His.Medicare.MIBalanceInfoDAO(m_DataAccess);
				return dao.QueryIBalanceOthermoneyInfoByInHosID(inHosID,currentInHosMark);
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

		/// <summary>
		/// 住院单个人的结算报表
		/// </summary>
		/// <returns></returns>
		public DataSet InHosBalanceReportByXC(string inHosID, int currentInHosMark)
		{
			IDataAccess m_DataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try
			{
				EntityDAO.His.Medicare.MIBalanceInfoDAO dao = new EntityDAO.His.Medicare.MIBalanceInfoDAO(m_DataAccess);
				// The DAO result needs at least one table, because Tables[0] is used below. If
				// there is none, the access throws and the error reaches the caller as
				// LogonException.
				DataSet ds = dao.InHosBalanceReportByXC(inHosID, currentInHosMark);

				//增加列名“本年住院次数”
				DataColumn dc = new DataColumn();
				// The string column 本年住院次数 is added to every result even when no value is found,
				// so callers can always read it. Any row left unfilled holds DBNull.
				dc.ColumnName = "本年住院次数";
				dc.DataType = typeof(string);
				ds.Tables[0].Columns.Add(dc);

				// The second DAO reuses the same open connection, so both reads run over one
				// connection.
				EntityDAO.His.Medicare.I_BALANCE_OTHERINFODAO baDAO = new EntityDAO.His.Medicare.I_BALANCE_OTHERINFODAO(m_DataAccess);
				DataSet baDs = baDAO.InHosBalanceOtherinfoByInhosID(inHosID, currentInHosMark);
				// The value is filled only when both the report and the other-info set have rows.
				// Otherwise the new column stays empty.
				if (ds.Tables[0].Rows.Count > 0 && baDs.Tables[0].Rows.Count > 0)
				{
					// Picks the other-info rows whose ITEMNAME is 本年住院次数. Only the first match is
					// used, and only the first report row receives it.
					DataRow[] dr = baDs.Tables[0].Select("ITEMNAME = '本年住院次数'");
					if (dr.Length > 0)
					{
						// ITEMVALUE is stored as text through ToString, to match the column's
						// string type. For example, an ITEMVALUE of 3 is stored as "3".
						ds.Tables[0].Rows[0]["本年住院次数"] = dr[0]["ITEMVALUE"].ToString();
					}
				}

				return ds;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

		/// <summary>
		/// 住院结算的汇总
		/// </summary>
		/// <param name="startTime"></param>
		/// <param name="endTime"></param>
		/// <param name="persontype"></param>
		/// <param name="medicalType"></param>
		/// <returns></returns>
		public DataSet InHosBalanceReportStaticByXC(System.DateTime startTime, System.DateTime endTime, string persontype, string medicalType, string tcAreaNo)
		{
			IDataAccess m_DataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try
			{
				EntityDAO.His.Medicare.MIBalanceInfoDAO dao = new EntityDAO.His.Medicare.MIBalanceInfoDAO(m_DataAccess);
				// Returns the summary rows that the loops below match by INHOSID and
				// CURRENTINHOSMARK. tcAreaNo is passed only to this query, not to the detail or
				// other-info queries.
				DataSet ds = dao.InHosBalanceReportStaticByXC(startTime, endTime, persontype, medicalType, tcAreaNo);

				EntityDAO.His.Common.InHosInvoiceDAO InvoiceDAO = new EntityDAO.His.Common.InHosInvoiceDAO(m_DataAccess);
				// Loads every invoice item. The cast requires FindAll to return an
				// InHosInvoiceData; otherwise an InvalidCastException ends up as LogonException.
				EntityData.His.Common.InHosInvoiceData InvoiceInfoData = (EntityData.His.Common.InHosInvoiceData)InvoiceDAO.FindAll();

				//通过invoiceID字段添加DataColumn
				DataColumn dc = new DataColumn();
				// 本年住院次数 is added before the per-item columns, so it comes first among the added
				// columns.
				dc.ColumnName = "本年住院次数";
				dc.DataType = typeof(string);
				ds.Tables[0].Columns.Add(dc);

				// Adds one decimal column per invoice item, named by the trimmed INVOICEITEM text,
				// with a default of 0 so that every summary row's item total starts at zero. Two
				// items with the same trimmed name, or a name that matches an existing column,
				// make Columns.Add throw DuplicateNameException.
				foreach (DataRow invoiceRow in InvoiceInfoData.Tables[0].Rows)
				{
					dc = new DataColumn();
					dc.ColumnName = invoiceRow["INVOICEITEM"].ToString().Trim();
					dc.DataType = typeof(decimal);
					dc.DefaultValue = 0;
					ds.Tables[0].Columns.Add(dc);
				}

				//构建明细dataTable
				DataSet dsDetail = dao.InHosBalanceDetailReport(startTime, endTime, persontype, medicalType);
				//循环将明细计算在各自对应票据
				foreach (System.Data.DataRow dr in dsDetail.Tables[0].Rows)
				{
					// Finds the summary row for this detail row's stay. INHOSID is quoted in the
					// filter and compared as a string, while CURRENTINHOSMARK is unquoted and
					// compared as a number. A detail row with no matching summary row is skipped.
					DataRow[] drs = ds.Tables[0].Select("INHOSID = '" + dr["INHOSID"].ToString().Trim() + "' AND CURRENTINHOSMARK = " + dr["CURRENTINHOSMARK"].ToString().Trim());
					if (drs.Length > 0)
					{
						// Adds PAYMENTMONEY to the column named by the detail row's INVOICEITEM,
						// on the first matching summary row. For example, two detail rows for one
						// stay with item A and payments 10.5 and 4.5 leave that stay's A cell at
						// 15.0. An INVOICEITEM with no matching column, or a DBNull PAYMENTMONEY,
						// throws and ends up as LogonException.
						drs[0][dr["INVOICEITEM"].ToString().Trim()] = Convert.ToDecimal(drs[0][dr["INVOICEITEM"].ToString().Trim()]) + Convert.ToDecimal(dr["PAYMENTMONEY"]);
					}
				}

				// Other-info rows for the same dates, person type and medical type supply each
				// stay's 本年住院次数 value.
				EntityDAO.His.Medicare.I_BALANCE_OTHERINFODAO baDAO = new EntityDAO.His.Medicare.I_BALANCE_OTHERINFODAO(m_DataAccess);
				DataSet baDs = baDAO.InHosBalanceOtherinfoStatic(startTime, endTime, persontype, medicalType);
				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					// The filter matches both the item name and the stay key. Only the first match
					// per summary row is used, and a summary row with no match keeps an empty
					// 本年住院次数.
					DataRow[] drs = baDs.Tables[0].Select("ITEMNAME = '本年住院次数' AND INHOSID = '" + dr["INHOSID"].ToString().Trim() + "' AND CURRENTINHOSMARK = " + dr["CURRENTINHOSMARK"].ToString().Trim());
					if (drs.Length > 0)
					{
						dr["本年住院次数"] = drs[0]["ITEMVALUE"].ToString(); 
					}
				}

				return ds;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

		/// <summary>
		/// 住院单个人的结算报表
		/// </summary>
		/// <param name="inHosID"></param>
		/// <param name="currentInHosMark"></param>
		/// <returns></returns>
		public DataSet InHosBalanceReportByXCJM(string inHosID, int currentInHosMark)
		{
			IDataAccess m_DataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try
			{
				EntityDAO.His.Medicare.MIBalanceInfoDAO dao = new EntityDAO.His.Medicare.MIBalanceInfoDAO(m_DataAccess);
				// Returns the DAO result as is, without the 本年住院次数 column that
				// InHosBalanceReportByXC adds.
				DataSet ds = dao.InHosBalanceReportByXCJM(inHosID, currentInHosMark);
				return ds;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

		/// <summary>
		/// 住院结算的汇总
		/// </summary>
		/// <param name="startTime"></param>
		/// <param name="endTime"></param>
		/// <param name="persontype"></param>
		/// <param name="medicalType"></param>
		/// <returns></returns>
		public DataSet InHosBalanceReportStaticByXCJM(System.DateTime startTime, System.DateTime endTime, string persontype, string medicalType)
		{
			IDataAccess m_DataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try
			{
				EntityDAO.His.Medicare.MIBalanceInfoDAO dao = new EntityDAO.His.Medicare.MIBalanceInfoDAO(m_DataAccess);
				// Uses the same invoice-column and summing steps as InHosBalanceReportStaticByXC,
				// but with the JM DAO queries. It takes no tcAreaNo and adds no 本年住院次数 column.
				DataSet ds = dao.InHosBalanceReportStaticByXCJM(startTime, endTime, persontype, medicalType);

				EntityDAO.His.Common.InHosInvoiceDAO InvoiceDAO = new EntityDAO.His.Common.InHosInvoiceDAO(m_DataAccess);
				EntityData.His.Common.InHosInvoiceData InvoiceInfoData = (EntityData.His.Common.InHosInvoiceData)InvoiceDAO.FindAll();

				// Adds one decimal column per trimmed invoice item name, defaulting to 0. The same
				// duplicate-name rule applies as in the XC version.
				foreach (DataRow invoiceRow in InvoiceInfoData.Tables[0].Rows)
				{
					DataColumn dc = new DataColumn();
					dc.ColumnName = invoiceRow["INVOICEITEM"].ToString().Trim();
					dc.DataType = typeof(decimal);
					dc.DefaultValue = 0;
					ds.Tables[0].Columns.Add(dc);
				}

				//构建明细dataTable
				DataSet dsDetail = dao.InHosBalanceDetailReportByXCJM(startTime, endTime, persontype, medicalType);
				//循环将明细计算在各自对应票据
				foreach (System.Data.DataRow dr in dsDetail.Tables[0].Rows)
				{
                    // Matches detail rows to summary rows by INHOSID (as a string) and
                    // CURRENTINHOSMARK (as a number). Detail rows with no match are ignored.
                    DataRow[] drs = ds.Tables[0].Select("INHOSID = '" + dr["INHOSID"].ToString().Trim() + "' AND CURRENTINHOSMARK = " + dr["CURRENTINHOSMARK"].ToString().Trim());
					if (drs.Length > 0)
					{
						// Adds PAYMENTMONEY into the item's column on the first matching summary
						// row. Each detail row adds to the running total.
						drs[0][dr["INVOICEITEM"].ToString().Trim()] = Convert.ToDecimal(drs[0][dr["INVOICEITEM"].ToString().Trim()]) + Convert.ToDecimal(dr["PAYMENTMONEY"]);
					}
				}

				return ds;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}


        /// <summary>
		/// 2.日结日报表（按照操作员汇总）
        /// </summary>
        /// <returns></returns>
        public DataSet GetBalanceTotalByOperatorID(string Operatorid, System.DateTime startTime, System.DateTime endTime)
        {
            // Three-argument overload that filters by operator and time range only. Two further
            // overloads add person, medical and med type filters, or medtype, flag and
            // balanceSign.
            IDataAccess m_DataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                EntityDAO.His.Medicare.MIBalanceInfoDAO dao = new EntityDAO.His.Medicare.MIBalanceInfoDAO(m_DataAccess);
                DataSet ds = dao.GetBalanceTotalByOperatorID(Operatorid, startTime, endTime);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
		/// <summary>
		/// 2.综合业务周期统计
        /// </summary>
        /// <returns></returns>
        public DataSet GetBalanceTotalByYWZQH(string BusinessCycleCode, string medicalType, string balancesign, string MedType)
        {
            // Returns totals for one business cycle code with the given type and sign filters.
            // GetBalanceInfoByYWZQH below takes the same four arguments.
            IDataAccess m_DataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                EntityDAO.His.Medicare.MIBalanceInfoDAO dao = new EntityDAO.His.Medicare.MIBalanceInfoDAO(m_DataAccess);
                DataSet ds = dao.GetBalanceTotalByYWZQH(BusinessCycleCode, medicalType, balancesign, MedType);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
		}

		/// <summary>
        ///  1. 明细账查询
        /// </summary>
        /// <returns></returns>
		 public DataSet GetBalanceInfoByYWZQH(string BusinessCycleCode, string medicalType, string balancesign, string MedType)
        {
            // Passes the business cycle code and filters to the DAO's GetBalanceInfoByYWZQH query
            // and returns its DataSet.
            IDataAccess m_DataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                EntityDAO.His.Medicare.MIBalanceInfoDAO dao = new EntityDAO.His.Medicare.MIBalanceInfoDAO(m_DataAccess);
                DataSet ds = dao.GetBalanceInfoByYWZQH(BusinessCycleCode, medicalType, balancesign, MedType); 
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
		 /// <summary>
		 /// Six-argument overload. The unqualified DataAccessFactory here resolves, through the
		 /// Sylatro.Data using directive, to the same factory the other methods name in full.
		 /// </summary>
		 public DataSet GetBalanceTotalByOperatorID( string Operatorid, System.DateTime startTime, System.DateTime endTime , string persontype ,string medicalType ,string MedType)
		 {
			 IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			 m_DataAccess.Open();
			 try
			 {
				 EntityDAO.His.Medicare.MIBalanceInfoDAO dao = new EntityDAO.His.Medicare.MIBalanceInfoDAO(m_DataAccess);
				 DataSet ds = dao.GetBalanceTotalByOperatorID(Operatorid, startTime, endTime, persontype, medicalType, MedType);
                 return ds;
			 }
			 catch (Exception e)
			 {
				 throw new LogonException(e.Message,e) ;
			 }
			 finally
			 {
				 m_DataAccess.Close();
			 }

		 }

		/// <summary>
		/// Inserts a balance and its companion records in one transaction. BalanceInfo is always
		/// inserted, while each of the other three is written only when it is non-null. All inserts
		/// share one connection, so a failure in any step rolls back the whole set.
		/// </summary>
		public int InsertBalanceInfo(DataSet BalanceInfo,DataSet BalanceOtherInfo,DataSet BalanceOtherMoney ,SystemFramework.NewCommon.EntityList<EntityData.His.Medicare.IBalanceInfodetailData> BalanceInfoDetaillist)
		{
			IDataAccess m_DataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			SingleTransaction m_SingleTransaction= new SingleTransaction(m_DataAccess);
			m_SingleTransaction.Begin();
			try
			{
				EntityDAO.His.Medicare.MIBalanceInfoDAO insertdao = new EntityDAO.His.Medicare.MIBalanceInfoDAO(m_DataAccess);
				// The main row is written first. If this insert fails, none of the optional
				// inserts run.
				insertdao.insertEntity(BalanceInfo);
				if(BalanceOtherInfo!=null)
				{
					EntityDAO.His.Medicare.I_BALANCE_OTHERINFODAO iBalanceinfo = new EntityDAO.His.Medicare.I_BALANCE_OTHERINFODAO(m_DataAccess);
					iBalanceinfo.insertEntity(BalanceOtherInfo);
				}
				if(BalanceOtherMoney!=null)
				{
					EntityDAO.His.Medicare.I_BALANCE_OTHERMONEYINFODAO iBalancemoney = new EntityDAO.His.Medicare.I_BALANCE_OTHERMONEYINFODAO(m_DataAccess);
					iBalancemoney.insertEntity(BalanceOtherMoney);
				}
				// The cast to object forces a plain reference null check, which bypasses any ==
				// operator that EntityList may define.
				if((object)BalanceInfoDetaillist != null)
				{
					EntityDAO.His.Medicare.IBalanceInfodetailDAO iBalanceInfoDetailDAO = new EntityDAO.His.Medicare.IBalanceInfodetailDAO(m_DataAccess);
					iBalanceInfoDetailDAO.Insert(BalanceInfoDetaillist);
				}
				m_SingleTransaction.Commit();
			}
			catch (Exception e)
			{
				m_SingleTransaction.Rollback();
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				m_DataAccess.Close();
			}
			// Returns 1 only after a successful commit. Every failure throws, so callers never
			// receive any other value.
			return 1;
		}

		/// <summary>
		/// Updates the main balance row from the given DataSet, then deletes its other-info,
		/// other-money and detail rows by BalanceID and MedlType. All of this happens inside one
		/// transaction.
		/// </summary>
		public int DeleteBalaceInfo(DataSet BalanceInfo,string BalanceID ,string MedlType)
		{
			IDataAccess m_DataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			SingleTransaction m_SingleTransaction= new SingleTransaction(m_DataAccess);
			m_SingleTransaction.Begin();
			try
			{
				EntityDAO.His.Medicare.MIBalanceInfoDAO DeleteBalanceInfo = new EntityDAO.His.Medicare.MIBalanceInfoDAO(m_DataAccess);
				DeleteBalanceInfo.updateEntity(BalanceInfo);
				//更新余额信息的状态....
				EntityDAO.His.Medicare.I_BALANCE_OTHERINFODAO DeleteOtherInfo = new EntityDAO.His.Medicare.I_BALANCE_OTHERINFODAO(m_DataAccess);
				// The three dependent deletes share BalanceID and MedlType as their key. If any of
				// them fails, the main-row update is rolled back as well.
				DeleteOtherInfo.DeleteOtherInfo(BalanceID,MedlType);
				EntityDAO.His.Medicare.I_BALANCE_OTHERMONEYINFODAO DeleteOtherMoneyInfo = new EntityDAO.His.Medicare.I_BALANCE_OTHERMONEYINFODAO(m_DataAccess);
				DeleteOtherMoneyInfo.DeleteOtherInfo(BalanceID,MedlType);
				EntityDAO.His.Medicare.IBalanceInfodetailDAO InfoDetail = new EntityDAO.His.Medicare.IBalanceInfodetailDAO(m_DataAccess);
				InfoDetail.DeleteInfoDetail(BalanceID,MedlType);
				m_SingleTransaction.Commit();
			}
			catch (Exception e)
			{
				m_SingleTransaction.Rollback();
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				m_DataAccess.Close();
			}
			return 1;

		}
		/// <summary>
		/// 住院结算时保存结算信息 
		/// </summary>
		/// <param name="BalanceInfo"></param>
		/// <param name="BalanceOtherInfo"></param>
		/// <param name="BalanceOtherMoney"></param>
		/// <returns></returns>
		public int UpdateInHosBalanceInfo(DataSet BalanceInfo,DataSet BalanceOtherInfo,DataSet BalanceOtherMoney)
		{
			// Updates the main balance row, then inserts new other-info and other-money rows, each
			// only when non-null, all in one transaction.
			IDataAccess m_DataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			SingleTransaction m_SingleTransaction= new SingleTransaction(m_DataAccess);
			m_SingleTransaction.Begin();
			try
			{
				EntityDAO.His.Medicare.MIBalanceInfoDAO updatedao = new EntityDAO.His.Medicare.MIBalanceInfoDAO(m_DataAccess);
				updatedao.updateEntity(BalanceInfo);
				if(BalanceOtherInfo!=null)
				{
					EntityDAO.His.Medicare.I_BALANCE_OTHERINFODAO iBalanceinfo = new EntityDAO.His.Medicare.I_BALANCE_OTHERINFODAO(m_DataAccess);
					iBalanceinfo.insertEntity(BalanceOtherInfo);
				}
				if(BalanceOtherMoney!=null)
				{
					EntityDAO.His.Medicare.I_BALANCE_OTHERMONEYINFODAO iBalancemoney = new EntityDAO.His.Medicare.I_BALANCE_OTHERMONEYINFODAO(m_DataAccess);
					iBalancemoney.insertEntity(BalanceOtherMoney);
				}
				m_SingleTransaction.Commit();
			}
			catch (Exception e)
			{
				m_SingleTransaction.Rollback();
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				m_DataAccess.Close();
			}
			return 1;
		}
		/// <summary>
		/// Does the same as the three-argument overload, plus an insert of the detail list when it
		/// is non-null. The detail insert runs last, just before the commit.
		/// </summary>
		public int UpdateInHosBalanceInfo(DataSet BalanceInfo,DataSet BalanceOtherInfo,DataSet BalanceOtherMoney ,SystemFramework.NewCommon.EntityList<EntityData.His.Medicare.IBalanceInfodetailData> BalanceInfoDetaillist)
		{
			IDataAccess m_DataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			SingleTransaction m_SingleTransaction= new SingleTransaction(m_DataAccess);
			m_SingleTransaction.Begin();
			try
			{
				EntityDAO.His.Medicare.MIBalanceInfoDAO updatedao = new EntityDAO.His.Medicare.MIBalanceInfoDAO(m_DataAccess);
				updatedao.updateEntity(BalanceInfo);
				if(BalanceOtherInfo!=null)
				{
					EntityDAO.His.Medicare.I_BALANCE_OTHERINFODAO iBalanceinfo = new EntityDAO.His.Medicare.I_BALANCE_OTHERINFODAO(m_DataAccess);
					iBalanceinfo.insertEntity(BalanceOtherInfo);
				}
				if(BalanceOtherMoney!=null)
				{
					EntityDAO.His.Medicare.I_BALANCE_OTHERMONEYINFODAO iBalancemoney = new EntityDAO.His.Medicare.I_BALANCE_OTHERMONEYINFODAO(m_DataAccess);
					iBalancemoney.insertEntity(BalanceOtherMoney);
				}
				if((object)BalanceInfoDetaillist != null)
				{
					EntityDAO.His.Medicare.IBalanceInfodetailDAO iBalanceInfoDetailDAO = new EntityDAO.His.Medicare.IBalanceInfodetailDAO(m_DataAccess);
					iBalanceInfoDetailDAO.Insert(BalanceInfoDetaillist);
				}
				m_SingleTransaction.Commit();
			}
			catch (Exception e)
			{
				m_SingleTransaction.Rollback();
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				m_DataAccess.Close();
			}
			return 1;

		}
		/// <summary>
		/// Does the same as DeleteBalaceInfo except that detail rows are not touched. Only
		/// other-info and other-money rows are deleted after the main-row update.
		/// </summary>
		public int DeleteInHosBalanceInfo(DataSet BalanceInfo,string BalanceID ,string MedlType)
		{
			IDataAccess m_DataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			SingleTransaction m_SingleTransaction= new SingleTransaction(m_DataAccess);
			m_SingleTransaction.Begin();
			try
			{
				EntityDAO.His.Medicare.MIBalanceInfoDAO DeleteBalanceInfo = new EntityDAO.His.Medicare.MIBalanceInfoDAO(m_DataAccess);
				DeleteBalanceInfo.updateEntity(BalanceInfo);
				//更新余额信息的状态....
				EntityDAO.His.Medicare.I_BALANCE_OTHERINFODAO DeleteOtherInfo = new EntityDAO.His.Medicare.I_BALANCE_OTHERINFODAO(m_DataAccess);
				DeleteOtherInfo.DeleteOtherInfo(BalanceID,MedlType);
				EntityDAO.His.Medicare.I_BALANCE_OTHERMONEYINFODAO DeleteOtherMoneyInfo = new EntityDAO.His.Medicare.I_BALANCE_OTHERMONEYINFODAO(m_DataAccess);
				DeleteOtherMoneyInfo.DeleteOtherInfo(BalanceID,MedlType);
				m_SingleTransaction.Commit();
			}
			catch (Exception e)
			{
				m_SingleTransaction.Rollback();
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				m_DataAccess.Close();
			}
			return 1;
		}
		/// <summary>
		/// Single-argument lookup by inhosid, without currentInhosMark. How rows from several stays
		/// are handled is decided by the DAO.
		/// </summary>
		public DataSet FindByInhosID(string inhosid)
		{
			IDataAccess m_DataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try
			{
				EntityDAO.His.Medicare.MIBalanceInfoDAO dao = new EntityDAO.His.Medicare.MIBalanceInfoDAO(m_DataAccess);
				return dao.FindByInhosID(inhosid);
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				m_DataAccess.Close();
			}
		}			
		/// <summary>
		/// Overload with int medtype and int flag plus balanceSign. The int parameter types are
		/// what separate it from the six-argument overload whose three filters are all strings.
		/// </summary>
		public DataSet GetBalanceTotalByOperatorID(string Operatorid, DateTime startTime, DateTime endTime, int medtype ,int flag,string balanceSign)
		{
			IDataAccess m_DataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try
			{
				EntityDAO.His.Medicare.MIBalanceInfoDAO dao = new EntityDAO.His.Medicare.MIBalanceInfoDAO(m_DataAccess);
				DataSet ds = dao.GetBalanceTotalByOperatorID(Operatorid, startTime, endTime, medtype,flag,balanceSign);
				return ds;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				m_DataAccess.Close();
			}
		}
	}
}
