/*
 * Provides database operations for invoice return records. Each method opens its own connection
 * from DataAccessFactory, hands it to InvoiceReturnRecordDAO and closes it in a finally block.
 * Writes run inside a SingleTransaction that commits after the DAO call and rolls back on any
 * exception, while reads start no transaction. FindReportData loads the records for a time range
 * and picks one of four other DAOs by each record's invoice type. That DAO returns the money total
 * for the record's invoice number range, and the method writes that total and the invoice count
 * into the loaded rows. Every failure reaches the caller as a LogonException with the original
 * exception as its inner exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His;
using EntityDAO.His.Pharmacy;
using EntityDAO.His.Clinic;
using EntityDAO.His.Inpatient;
using EntityDAO.His.Register;

namespace BusinessRules.His.Pharmacy
{
	/// <summary>
	/// Holds no fields, and each call creates and closes its own connection, so no state carries
	/// over between calls.
	/// </summary>
	public class InvoiceReturnRecordRules
	{
		public InvoiceReturnRecordRules()
		{
		}

		/// <summary>
		/// 插入一个新的实体对象到数据库
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity(DataSet entityData) 
		{
			//创建数据存取员对象
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			//连接数据库
			data.Open();
						
			//开启事务
			SingleTransaction transaction = new SingleTransaction(data);
			// The transaction is bound to the same connection the DAO receives, so the DAO's
			// insert commits or rolls back as one unit.
			transaction.Begin();
			try 
			{		
								
				//新增实体对象
				InvoiceReturnRecordDAO InvoiceReturnRecordDAO = new InvoiceReturnRecordDAO(data);
				InvoiceReturnRecordDAO.insertEntity(entityData);
			
				//提交事务
				transaction.Commit();
			} 
			catch(Exception e) 
			{
				//回滚事务
				transaction.Rollback();
				// Rollback happens before the rethrow, and the original exception is kept as the
				// inner exception, with its message reused.
				throw new LogonException(e.Message, e);
			} 
			finally 
			{
				//断开数据库连接
				data.Close();
			}
	
			
		}

		/// <summary>
		/// 更新数据库存放的实体对象
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntity(DataSet entityData) 
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
						
			SingleTransaction transaction = new SingleTransaction(data);
			transaction.Begin();
			try 
			{			
			
				//更新实体对象
				InvoiceReturnRecordDAO InvoiceReturnRecordDAO = new InvoiceReturnRecordDAO(data);
				InvoiceReturnRecordDAO.updateEntity(entityData);
		
				transaction.Commit();
			} 
			catch(Exception e) 
			{
				transaction.Rollback();
				// Same handling as insertEntity: roll back, rethrow as LogonException, then let
				// finally close the connection.
				throw new LogonException(e.Message, e);
			} 
			finally 
			{
				data.Close();
			}
		}

		/// <summary>
		/// 删除数据库中的实体对象
		/// </summary>
		/// <param name="entityData"></param>
		public void deleteEntity(DataSet entityData) 
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			SingleTransaction transaction = new SingleTransaction(data);
			transaction.Begin();
			try 
			{			
			
				//删除实体对象
				InvoiceReturnRecordDAO InvoiceReturnRecordDAO = new InvoiceReturnRecordDAO(data);
				InvoiceReturnRecordDAO.deleteEntity(entityData);
						
				transaction.Commit();
			} 
			catch(Exception e) 
			{
				transaction.Rollback();
				throw new LogonException(e.Message, e);
			} 
			finally 
			{
				data.Close();
			}
		}
	
		/// <summary>
		/// 根据键值查询某个实体对象
		/// </summary>
		/// <param name="strKeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(object strKeyValue) 
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try 
			{
				InvoiceReturnRecordDAO InvoiceReturnRecordDAO = new InvoiceReturnRecordDAO(data);

				// finally runs after the return value is computed, so the connection is already
				// closed when the caller gets the DataSet.
				return InvoiceReturnRecordDAO.FindByPrimaryKey(strKeyValue);
			
			} 
			catch(Exception e) 
			{
				throw new LogonException(e.Message, e);
			} 
			finally 
			{
				data.Close();
			}
		}

		/// <summary>
		/// 根据复合主键查询某个实体对象
		/// </summary>
		/// <param name="KeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue) 
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try 
			{
				InvoiceReturnRecordDAO InvoiceReturnRecordDAO = new InvoiceReturnRecordDAO(data);

				// Overload for composite keys; the ArrayList goes to the DAO unchanged, so its
				// order must match what the DAO expects.
				return InvoiceReturnRecordDAO.FindByPrimaryKey(KeyValue);
			
			} 
			catch(Exception e) 
			{
				throw new LogonException(e.Message, e);
			} 
			finally 
			{
				data.Close();
			}
		}
		
		/// <summary>
		/// Plain time-range lookup. FindReportData calls the same DAO method and then adds money
		/// and count figures to the rows.
		/// </summary>
		public DataSet FindRecord(DateTime startTime,DateTime endTime)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try 
			{
				InvoiceReturnRecordDAO InvoiceReturnRecordDAO = new InvoiceReturnRecordDAO(data);

				return InvoiceReturnRecordDAO.FindRecord(startTime,endTime);
			
			} 
			catch(Exception e) 
			{
				throw new LogonException(e.Message, e);
			} 
			finally 
			{
				data.Close();
			}
		}
/// <summary>
/// 查找发票回退情况报表中间表数据
/// </summary>
/// <param name="startTime">开始时间</param>
/// <param name="endTime">结束时间</param>
/// <returns></returns>
		public DataSet FindReportData(DateTime startTime,DateTime endTime)
		{
			string invoiceType;
			DataSet dsInvoiceReturn = null;
			DataSet dsTemp = null;
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			// All five DAOs share the one connection opened above. No transaction is started
			// because the method only reads, and edits rows in memory.
			InvoiceReturnRecordDAO dao = new InvoiceReturnRecordDAO(data);
			DetailAccountDAO detailAccountDAO = new DetailAccountDAO(data);
			AccountBalanceDAO accountBalanceDAO = new AccountBalanceDAO(data);
			AdvanceRecordDAO advanceRecordDAO = new AdvanceRecordDAO(data);
			RegisterInfoDAO regInfoDAO = new RegisterInfoDAO(data);
			try 
			{	
				dsInvoiceReturn = dao.FindRecord(startTime,endTime);
				// With no rows, the DataSet is returned exactly as loaded.
				if(dsInvoiceReturn.Tables[0].Rows.Count>0)
				{//有发票回退记录
					foreach(DataRow dr in dsInvoiceReturn.Tables[0].Rows)
					{
						// Reset for each row so that a row whose type matches no branch cannot
						// reuse the previous row's money result.
						dsTemp = null;
						invoiceType = dr["INVOICETYPE"].ToString();
						// The four invoice-type labels are compared exactly and invoiceType is not
						// trimmed. Any other value leaves dsTemp null and the row unchanged.
						if("门诊发票"==invoiceType)
						{
							// Every branch passes the trimmed start and end invoice numbers and
							// the charge operator ID; only the DAO differs.
							dsTemp=detailAccountDAO.FindMoneyInfo(dr["STARTINVOICEID"].ToString().Trim(),dr["ENDINVOIEID"].ToString().Trim(),dr["CHARGEOPERATORID"].ToString().Trim());
						}
						else if("出院发票"==invoiceType)
						{
							dsTemp=accountBalanceDAO.FindMoneyInfo(dr["STARTINVOICEID"].ToString().Trim(),dr["ENDINVOIEID"].ToString().Trim(),dr["CHARGEOPERATORID"].ToString().Trim());
						}
						else if("预交款发票"==invoiceType)
						{
							dsTemp=advanceRecordDAO.FindMoneyInfo(dr["STARTINVOICEID"].ToString().Trim(),dr["ENDINVOIEID"].ToString().Trim(),dr["CHARGEOPERATORID"].ToString().Trim());
						}
						else if("挂号发票"==invoiceType)
						{
							dsTemp=regInfoDAO.FindMoneyInfo(dr["STARTINVOICEID"].ToString().Trim(),dr["ENDINVOIEID"].ToString().Trim(),dr["CHARGEOPERATORID"].ToString().Trim());
						}

						// Rows are filled in only when the money query returns exactly one row.
						// Zero or several rows leave INVOICEMONEY and INVOICEAMOUNT as loaded.
						if(dsTemp != null && 1==dsTemp.Tables[0].Rows.Count)
						{
							// A DBNull MONEY becomes an empty string through ToString, and it is
							// stored as 0.
							if(""==dsTemp.Tables[0].Rows[0]["MONEY"].ToString())
							{
								dr["INVOICEMONEY"]=0;
							}
							else
							{
								dr["INVOICEMONEY"]=Convert.ToDecimal(dsTemp.Tables[0].Rows[0]["MONEY"]);
							}
							// The count includes both ends: STARTINVOICEID 1001 and ENDINVOIEID
							// 1050 give 1050 - 1001 + 1 = 50. A non-numeric ID makes
							// Convert.ToInt64 throw, which surfaces as a LogonException.
							dr["INVOICEAMOUNT"]=Convert.ToInt64(dr["ENDINVOIEID"])-Convert.ToInt64(dr["STARTINVOICEID"])+1;
						}
					}		
				}
				// The added figures live only in the returned DataSet; nothing here writes them
				// back to the database.
				return dsInvoiceReturn;
			} 
			catch(Exception e) 
			{
				throw new LogonException(e.Message, e);
			} 
			finally 
			{
				data.Close();
			}
		}
	}

	
}
