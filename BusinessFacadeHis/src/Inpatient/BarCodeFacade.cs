/*
 * Passes bar-code data from callers to BarCodeRules. Each public method builds a new rules object,
 * forwards its arguments unchanged and returns any result. It rethrows any failure as a
 * LogonException that keeps the original message and holds the original exception as its inner
 * exception. Because the class derives from MarshalByRefObject, remote callers reach it through a
 * proxy, and every call runs where the instance lives.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.Inpatient;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Inpatient
{
	/// <summary>
	/// Summary description for BarCodeFacade.
	/// </summary>
	public class BarCodeFacade : System.MarshalByRefObject
	{
		/// <summary>
		/// Holds no fields, so constructing the facade prepares nothing, and its methods may be
		/// called in any order.
		/// </summary>
		public BarCodeFacade()
		{
		}

		#region FindAll 方法集		

		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				// A fresh rules object is built for each call, so nothing carries over from one
				// call to the next on this facade.
				BarCodeRules objRule = new BarCodeRules();
				objRule.insertEntity(entityData);
			}
			catch (Exception ex)
			{
				// Every exception type is caught, including a LogonException raised lower down,
				// which then ends up nested one level deeper as the inner exception.
				throw new LogonException(ex.Message, ex);
			}
		}

		public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
				BarCodeRules objRule = new BarCodeRules();
				objRule.updateEntity(entityData);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
				BarCodeRules objRule = new BarCodeRules();
				objRule.deleteEntity(entityData);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				BarCodeRules objRule = new BarCodeRules();
				return objRule.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Overload for several key values, with the ArrayList handed to the rules layer as given.
		/// </summary>
		public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				BarCodeRules objRule = new BarCodeRules();
				return objRule.FindByPrimaryKey(KeyValue);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public void insertData(string txm, string sct, string czy, string dyt)
		{
			try
			{
				BarCodeRules objRule = new BarCodeRules();
				objRule.insertData(txm, sct, czy, dyt);
			}
			catch (Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}
		#endregion
	}
}
