/*
 * Gives remote callers create, update, delete, key lookup and date-range queries on invoice return
 * records, with each method creating its own InvoiceReturnRecordRules and returning whatever that
 * returns. The class holds no fields, so repeated or concurrent calls do not affect each other
 * through the facade. Exceptions are rethrown as LogonException with the original attached as
 * inner exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Pharmacy;
namespace BusinessFacade.His.Pharmacy
{
	/// <summary>
	/// Inherits MarshalByRefObject, so clients in other application domains work with it by
	/// reference through a proxy.
	/// </summary>
	public class InvoiceReturnRecordFacade : MarshalByRefObject
	{
		public InvoiceReturnRecordFacade()
		{
		
		}
		public void insertEntity(DataSet entityData)
		{
			try
			{
				InvoiceReturnRecordRules facadeRules = new InvoiceReturnRecordRules();
				facadeRules.insertEntity(entityData);
			}
			catch (Exception systemEx)
			{
				throw new LogonException(systemEx.Message,systemEx);
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
				InvoiceReturnRecordRules facadeRules = new InvoiceReturnRecordRules();
				facadeRules.updateEntity(entityData);
			}
			catch (Exception systemEx)
			{
				throw new LogonException(systemEx.Message,systemEx);
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			try
			{
				InvoiceReturnRecordRules facadeRules = new InvoiceReturnRecordRules();
				facadeRules.deleteEntity(entityData);
			}
			catch (Exception systemEx)
			{
				throw new LogonException(systemEx.Message,systemEx);
			}
		}

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				InvoiceReturnRecordRules facadeRules = new InvoiceReturnRecordRules();
				return facadeRules.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception systemEx)
			{
				throw new LogonException(systemEx.Message,systemEx);
			}
		}
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				InvoiceReturnRecordRules facadeRules = new InvoiceReturnRecordRules();
				return facadeRules.FindByPrimaryKey(KeyValue);
			}
			catch (Exception systemEx)
			{
				throw new LogonException(systemEx.Message,systemEx);
			}
		}

        /// <summary>
        /// Both DateTime bounds go to the rules layer as given; the facade does not check that
        /// startTime comes before endTime.
        /// </summary>
        public DataSet FindRecord(DateTime startTime, DateTime endTime)
        {
            try
            {
                InvoiceReturnRecordRules facadeRules = new InvoiceReturnRecordRules();
                return facadeRules.FindRecord(startTime, endTime);
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }

        /// <summary>
        /// Takes the same start and end bounds as FindRecord; the two methods differ only in the
        /// rules method they call.
        /// </summary>
        public DataSet FindReportData(DateTime startTime, DateTime endTime)
        {
            try
            {
                InvoiceReturnRecordRules facadeRules = new InvoiceReturnRecordRules();
                return facadeRules.FindReportData(startTime, endTime);
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }
	}
}
