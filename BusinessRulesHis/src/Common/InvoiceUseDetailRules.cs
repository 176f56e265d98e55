/*
 * Wraps InvoiceUseDetailDAO so each public call opens its own connection from DataAccessFactory,
 * does its work and closes the connection in a finally block. Writes run inside a
 * SingleTransaction that commits on success and rolls back on any exception, while reads use no
 * transaction. Every failure is rethrown as LogonException carrying the original message and inner
 * exception. The two insert methods first fill in new rows: an Added row gets a serial ID from
 * MaxSerialNo and, depending on INVOICESTATE, an invoice number from MaxOrder, before the DAO
 * writes the whole table.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityDAO.His.Common;
using EntityDAO.His.Clinic;

namespace BusinessRules.His.Common
{
	public class InvoiceUseDetailRules
	{
		public InvoiceUseDetailRules()
		{
		}

		/// <summary>
		/// 向DataSet增加一新记录
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();

			// The serial and invoice lookups below receive the same data access object on which
			// this transaction was begun.
			SingleTransaction transact = new SingleTransaction(m_DataAccess);
			transact.Begin();

			try
			{
				int maxSeq = 0;
				string strID;
				// Only the first table is scanned, and only rows whose RowState is Added get
				// values assigned; modified or unchanged rows are handed to the DAO as they are.
				foreach(DataRow dr in entityData.Tables[0].Rows)
				{
					if(dr.RowState == DataRowState.Added)
					{
						// maxSeq is reset for each row before being passed by ref to
						// MaxOrder.GetMaxInvoiceID.
						maxSeq = 0;
						// A new serial ID is requested per added row, so three added rows cause
						// three calls and receive three IDs.
						strID = MaxSerialNo.GetMaxSerialNo(m_DataAccess, "InvoiceUseDetail");  			
						// Convert.ToInt32 throws if INVOICESTATE is DBNull, which sends control to
						// the catch and rolls back the whole batch.
						if(Convert.ToInt32(dr["INVOICESTATE"]) == 0)
						{
							// State 0: the row gets its ID, a CURRENTINVOICE from MaxOrder for
							// this row's OPERATORID and INVOICETYPE, and the current time.
							dr.BeginEdit();
							dr["ID"] = strID; 
							dr["CURRENTINVOICE"] = MaxOrder.GetMaxInvoiceID(m_DataAccess, 
                                  dr["OPERATORID"].ToString(), dr["INVOICETYPE"].ToString(), false, ref maxSeq);
							dr["OPERATEDATE"] = DateTime.Now;
							dr.EndEdit();
							DetailAccountDAO dao = new DetailAccountDAO(m_DataAccess);
							// SetOverType receives the OLDINVOICE of the table's first row,
							// whichever added row is being processed, and is called once for each
							// added state-0 row.
							dao.SetOverType(entityData.Tables[0].Rows[0]["OLDINVOICE"].ToString());
						}
						else if(Convert.ToInt32(dr["INVOICESTATE"]) == 1)
						{
							// State 1: the next invoice number goes into OLDINVOICE instead, and
							// CURRENTINVOICE is left as supplied.
							dr.BeginEdit();
							dr["ID"] = strID; 
							dr["OPERATEDATE"] = DateTime.Now;
							dr["OLDINVOICE"] = MaxOrder.GetMaxInvoiceID(m_DataAccess, 
                                dr["OPERATORID"].ToString(), dr["INVOICETYPE"].ToString(), false, ref maxSeq);
							dr.EndEdit();
						}
						else
						{
							// Any other state only receives an ID and OPERATEDATE.
							dr.BeginEdit();
							dr["ID"] = strID; 
							dr["OPERATEDATE"] = DateTime.Now;
							dr.EndEdit();
						}
					}  
				}

				// The DAO insert runs only after every row has been filled, so an exception while
				// numbering any row means it is never reached.
				InvoiceUseDetailDAO invoiceUseDetailDAO = new InvoiceUseDetailDAO(m_DataAccess);
				invoiceUseDetailDAO.insertEntity(entityData);
				transact.Commit();
			}
			catch(Exception owEx)
			{
				transact.Rollback();
				throw new LogonException(owEx.Message, owEx);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}
		
		/// <summary>
		/// 向DataSet更新记录
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			// Unlike insertEntity, no row values are set here; the DataSet goes to the DAO as
			// received, inside its own transaction.
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();

			SingleTransaction transact = new SingleTransaction(m_DataAccess);
			transact.Begin();

			try
			{
				InvoiceUseDetailDAO dao = new InvoiceUseDetailDAO(m_DataAccess);
				dao.updateEntity(entityData);
				transact.Commit();
			}
			catch(Exception owEx)
			{
				transact.Rollback();
				throw new LogonException(owEx.Message, owEx);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

		/// <summary>
		/// 在DataSet中刪除记录           
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			// Same transaction, rollback and close pattern as updateEntity, delegating to the
			// DAO's deleteEntity.
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();

			SingleTransaction transact = new SingleTransaction(m_DataAccess);
			transact.Begin();

			try
			{
				InvoiceUseDetailDAO dao = new InvoiceUseDetailDAO (m_DataAccess);
				dao.deleteEntity(entityData);
				transact.Commit();
			}
			catch(Exception owEx)
			{
				transact.Rollback();
				throw new LogonException(owEx.Message, owEx);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

		/// <summary>
		/// Read methods open a connection without a transaction; the return expression is evaluated
		/// before the finally block closes the connection.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();

			try
			{
				InvoiceUseDetailDAO dao = new InvoiceUseDetailDAO(m_DataAccess);
				return dao.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception owEx)
			{
				throw new LogonException(owEx.Message, owEx);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

		/// <summary>
		/// Overload that passes an ArrayList of key values to the DAO instead of a single key.
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();

			try
			{
				InvoiceUseDetailDAO dao = new InvoiceUseDetailDAO(m_DataAccess);
				return dao.FindByPrimaryKey(KeyValue);
			}
			catch(Exception owEx)
			{
				throw new LogonException(owEx.Message, owEx);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

		public DataSet FindAll()
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();

			try
			{
				InvoiceUseDetailDAO dao = new InvoiceUseDetailDAO(m_DataAccess);
				return dao.FindAll();
			}
			catch(Exception owEx)
			{
				throw new LogonException(owEx.Message,owEx);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

		/// <summary>
		/// Returns the DAO's string result unchanged for the given invoice type, operator and
		/// state.
		/// </summary>
		public string  FindByInvoiceAndOperator(string InvoiceType, string Operator, int InvoiceState)
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();

			try
			{
				InvoiceUseDetailDAO dao = new InvoiceUseDetailDAO(m_DataAccess);
				return dao.FindByInvoiceAndOperator(InvoiceType, Operator, InvoiceState);
			}
			catch(Exception owEx)
			{
				throw new LogonException(owEx.Message, owEx);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

		public DataSet FindAllDisTinctOperatorAndInvoiceType()
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();

			try
			{
				InvoiceUseDetailDAO dao = new InvoiceUseDetailDAO(m_DataAccess);
				return dao.FindAllDisTinctOperatorAndInvoiceType();
			}
			catch(Exception owEx)
			{
				throw new LogonException(owEx.Message, owEx);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

		public DataSet FindAllDisTinctOperatorAndInvoiceType(string invoiceType)
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();

			try
			{
				InvoiceUseDetailDAO dao = new InvoiceUseDetailDAO(m_DataAccess);
				return dao.FindAllDisTinctOperatorAndInvoiceType(invoiceType);
			}
			catch(Exception owEx)
			{
				throw new LogonException(owEx.Message, owEx);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

		/// <summary>
		/// The four FindByCount methods share one shape: invoice type and operator in, the DAO's
		/// string result out, each on its own connection.
		/// </summary>
		public string FindByCountOverType(string InvoiceType, string Operator)
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();

			try
			{
				InvoiceUseDetailDAO dao = new InvoiceUseDetailDAO(m_DataAccess);
				return dao.FindByCountOverType(InvoiceType, Operator);
			}
			catch(Exception owEx)
			{
				throw new LogonException(owEx.Message, owEx);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

		public string FindByCountMangle(string InvoiceType, string Operator)
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();

			try
			{
				InvoiceUseDetailDAO dao = new InvoiceUseDetailDAO(m_DataAccess);
				return dao.FindByCountMangle(InvoiceType, Operator);
			}
			catch(Exception owEx)
			{
				throw new LogonException(owEx.Message, owEx);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

		public string FindByCountreturnInvoice(string InvoiceType, string Operator)
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();

			try
			{
				InvoiceUseDetailDAO dao = new InvoiceUseDetailDAO(m_DataAccess);
				return dao.FindByCountreturnInvoice(InvoiceType, Operator);
			}
			catch(Exception owEx)
			{
				throw new LogonException(owEx.Message, owEx);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

		public string FindByCountCancelletion(string InvoiceType, string Operator)
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();

			try
			{
				InvoiceUseDetailDAO dao = new InvoiceUseDetailDAO(m_DataAccess);
				return dao.FindByCountCancelletion(InvoiceType, Operator);
			}
			catch(Exception owEx)
			{
				throw new LogonException(owEx.Message, owEx);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

		public DataSet FindData()
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try
			{
				InvoiceUseDetailDAO dao = new InvoiceUseDetailDAO(m_DataAccess);
				return dao.FindData();
			}
			catch(Exception owEx)
			{
				throw new LogonException(owEx.Message, owEx);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

		/// <summary>
		/// 向DataSet增加一新记录
		/// </summary>
		public string insertReturnInvoiceID(DataSet entityData)
		{
			// Starts empty so that, if no added row has INVOICESTATE 0, the padded result is ten
			// zeros.
			string strReturn = string.Empty;
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();

			SingleTransaction transact = new SingleTransaction(m_DataAccess);
			transact.Begin();

			try
			{
				int maxSeq = 0;
				string strID;
				// Unlike insertEntity, only added rows with INVOICESTATE 0 are filled here; added
				// rows with any other state reach the insert without an ID or OPERATEDATE set by
				// this method.
				foreach(DataRow dr in entityData.Tables[0].Rows)
				{
					if(dr.RowState == DataRowState.Added)
					{
						maxSeq = 0;
						strID = MaxSerialNo.GetMaxSerialNo(m_DataAccess, "InvoiceUseDetail");  			
						if(Convert.ToInt32(dr["INVOICESTATE"]) == 0)
						{
							dr.BeginEdit();
							dr["ID"] = strID; 
							dr["CURRENTINVOICE"] = MaxOrder.GetMaxInvoiceID(m_DataAccess, 
                                  dr["OPERATORID"].ToString(), dr["INVOICETYPE"].ToString(), false, ref maxSeq);
							// Each state-0 row overwrites strReturn, so with several such rows the
							// last one's CURRENTINVOICE is returned.
							strReturn = dr["CURRENTINVOICE"].ToString();
							dr["OPERATEDATE"] = DateTime.Now;
							dr.EndEdit();
							DetailAccountDAO dao = new DetailAccountDAO(m_DataAccess);
							// As in insertEntity, the first row's OLDINVOICE is passed for every
							// state-0 row.
							dao.SetOverType(entityData.Tables[0].Rows[0]["OLDINVOICE"].ToString());
						}
					}  
				}
				InvoiceUseDetailDAO invoiceUseDetailDAO = new InvoiceUseDetailDAO(m_DataAccess);
				invoiceUseDetailDAO.insertEntity(entityData);
				transact.Commit();
				// The commit has already happened; PadLeft adds leading zeros up to ten
				// characters, e.g. "1234" becomes "0000001234", and longer values come back
				// unchanged.
				return strReturn.PadLeft(10, '0');
			}
			catch(Exception owEx)
			{
				transact.Rollback();
				throw new LogonException(owEx.Message, owEx);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

		/// <summary>
		/// Looks up by an invoice number and invoice type, returning the DAO's DataSet.
		/// </summary>
		public DataSet FindInvoiceStateByInvoiceID(string oldInvoice, string InvoiceType)
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();

			try
			{
				InvoiceUseDetailDAO dao = new InvoiceUseDetailDAO(m_DataAccess);
				return dao.FindInvoiceStateByInvoiceID(oldInvoice, InvoiceType);
			}
			catch(Exception owEx)
			{
				throw new LogonException(owEx.Message, owEx);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

		/// <summary>
		/// Maps a current invoice number to the DAO's old-invoice string; the connection closes
		/// after the DAO returns.
		/// </summary>
		public string GetOldInvoice(string currentInvoice)
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();

			try
			{
				InvoiceUseDetailDAO dao = new InvoiceUseDetailDAO(m_DataAccess);
				return dao.GetOldInvoice(currentInvoice);
			}
			catch(Exception owEx)
			{
				throw new LogonException(owEx.Message, owEx);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}	

	}
}
