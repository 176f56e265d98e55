/*
 * Passes an invoice-building request to a new CreateInvoiceDataSet and returns its DataSet; any
 * failure comes back as a LogonException, and being a MarshalByRefObject lets remoting callers use
 * it by reference.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using IBusinessRules.His.Medicare;
using BusinessRules.His.Medicare;

namespace BusinessFacade.His.Medicare
{
	/// <summary>
	/// CreateInvoiceDataSetFacade 的摘要说明。
	/// </summary>
	public class CreateInvoiceDataSetFacade: MarshalByRefObject
	{
		public DataSet BuildInvoice(DataSet ds ,string inhosID,int INHOSTIMES,string PERSONTYPE)
		{
			try
			{
				CreateInvoiceDataSet InvoiceData = new CreateInvoiceDataSet();
				return InvoiceData.BuildInvoice(ds,inhosID,INHOSTIMES,PERSONTYPE);
			}
			catch (Exception rulesException)
			{
				throw new LogonException(rulesException.Message, rulesException);
			}
		}
	}
}
