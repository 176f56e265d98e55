/*
 * Lets callers write, query and fetch invoice details for YB_HNJSCHARG records. Each method builds
 * a new YB_HNJSCHARGRules, forwards its arguments, and returns the result unchanged. With no
 * fields in the class, calls are independent and need no order. Failures of any kind reach the
 * caller as a LogonException whose inner exception is the original error.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.Medicare;
using BusinessRules.His.Medicare;

namespace BusinessFacade.His.Medicare
{
	public class YB_HNJSCHARGFacade : MarshalByRefObject
	{
		public void insertEntity(DataSet entityData)
		{
			try
			{
				YB_HNJSCHARGRules rule = new YB_HNJSCHARGRules();
				rule.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// This forwards to UpdateEntity, with a capital U on the rules class. The insert and
		/// delete methods here use lower-case names on that class.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				YB_HNJSCHARGRules rule = new YB_HNJSCHARGRules();
				rule.UpdateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			try
			{
				YB_HNJSCHARGRules rule = new YB_HNJSCHARGRules();
				rule.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// The second key is CURRENTINHOSMARK, not the INHOSTIMES used by the invoice queries
		/// below, although both are passed as int.
		/// </summary>
		public DataSet SelectEntity(string InhosID, int CURRENTINHOSMARK)
		{
			try
			{
				YB_HNJSCHARGRules rule = new YB_HNJSCHARGRules();
				return rule.SelectEntity(InhosID,CURRENTINHOSMARK);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		public DataSet FindAll()
		{
			try
			{
				YB_HNJSCHARGRules rule = new YB_HNJSCHARGRules();
				return rule.FindAll();
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 医保普通挂号发票明细
		/// </summary>
		/// <param name="INHOSID">INHOSID</param>
		/// <param name="INHOSTIMES">INHOSTIMES</param>
		public DataSet GetInvoiceInfo(string INHOSID, int INHOSTIMES)
		{
			try
			{
				YB_HNJSCHARGRules rule = new YB_HNJSCHARGRules();
				// Both invoice queries take the same INHOSID and INHOSTIMES pair. They differ only
				// in which rules method builds the returned DataSet.
				return rule.GetInvoiceInfo(INHOSID, INHOSTIMES);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 医保住院结算发票明细
		/// </summary>
		public DataSet InhosDetailInvoice(string INHOSID, int INHOSTIMES)
		{
			try
			{
				YB_HNJSCHARGRules rule = new YB_HNJSCHARGRules();
				return rule.InhosDetailInvoice(INHOSID, INHOSTIMES);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
	}
}
