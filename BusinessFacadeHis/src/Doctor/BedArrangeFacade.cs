/*
 * Forwards a bed-arrangement request (the bed file DataSet, the in-hospital record DataSet and the
 * IsBedCharge flag) to a new BedArrangeRules on each call, and rethrows any failure as a
 * LogonException.
 */
using System;
using System.Data;
using System.Runtime.Serialization.Formatters.Binary;

using Sylatro.ExceptionManagement;
using BusinessRules.His.Doctor;
namespace BusinessFacade.His.Doctor
{
	/// <summary>
	/// BedArrange 的摘要说明。
	/// </summary>
	public class BedArrangeFacade : System.MarshalByRefObject
	{
		public BedArrangeFacade()
		{
		}

        public void BedArrange(DataSet dsBedFile, DataSet dsInHosRecord, bool IsBedCharge)
        {
			try
			{		
				BedArrangeRules rules = new BedArrangeRules();
				rules.BedArrange(dsBedFile, dsInHosRecord, IsBedCharge);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}		
		}
		
	}
}
