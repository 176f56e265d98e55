using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using BusinessRules.His.PatientCase.Report_BaseData;

namespace BusinessFacade.His.PatientCase.Report_BaseData
{
	/// <summary>
	/// 动态有效日报的 Facade 层实现。
	/// </summary>
	public class DynamicEffectiveDailyReportFacade : MarshalByRefObject
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public DynamicEffectiveDailyReportFacade()
		{}

		/// <summary>
		/// Inserts a new Entity.
		/// </summary>
		/// <param name="entityData">The Entity to be inserted.</param>
		public void insertEntity(DataSet entityData)
		{
			// Only the first five methods of this class wrap failures in LogonException. The
			// query, count and delete methods after FindByPrimaryKey(ArrayList) let rules-layer
			// exceptions through unchanged, so callers of those must handle the raw exception
			// types.
			try
			{
				DynamicEffectiveDailyReportRules rules = new DynamicEffectiveDailyReportRules();
				rules.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// Updates an Entity.
		/// </summary>
		/// <param name="entityData">The Entity to be updated.</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				DynamicEffectiveDailyReportRules rules = new DynamicEffectiveDailyReportRules();
				rules.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Deletes an Entity.
		/// </summary>
		/// <param name="entityData">The Entity to be deleted.</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				DynamicEffectiveDailyReportRules rules = new DynamicEffectiveDailyReportRules();
				rules.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Finds a particular record.
		/// </summary>
		/// <param name="strKeyValue">The key identifying the record.</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				DynamicEffectiveDailyReportRules rules = new DynamicEffectiveDailyReportRules();
				return rules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Finds a set of record.
		/// </summary>
		/// <param name="KeyValue">The keys identifying the records.</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				DynamicEffectiveDailyReportRules rules = new DynamicEffectiveDailyReportRules();
				// The key list is forwarded without checks, so handling of empty lists is left to
				// the rules layer.
				return rules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// Finds a set of record by OfficeID.
		/// </summary>
		/// <param name="officeID">The key identifying the record.</param>
		/// <param name="StartDate">The key identifying the record.</param>
		/// <param name="EndDate">The key identifying the record.</param>
		/// <returns></returns>
		public DataSet FindRecordByOfficeId( string officeID,string StartDate,string EndDate)
		{			
			// No try/catch here, unlike the methods above, so any exception from the rules layer
			// reaches the caller as is. The date strings are not parsed in this layer.
			DynamicEffectiveDailyReportRules rules = new DynamicEffectiveDailyReportRules();
			return rules.FindRecordByOfficeIdRules(officeID,StartDate,EndDate);
		}

		/// <summary>
		/// Finds a set of record by OfficeID.
		/// </summary>
		/// <param name="officeID">The key identifying the record.</param>
		/// <param name="Date">The key identifying the record.</param>
		/// <returns></returns>
		public DataSet FindRecordByOfficeId( string officeID,string Date)
		{			
			// This overload takes one date string instead of a range and goes to the two-argument
			// rules method.
			DynamicEffectiveDailyReportRules rules = new DynamicEffectiveDailyReportRules();
			return rules.FindRecordByOfficeIdRules(officeID,Date);
		}

		/// <summary>
		/// Finds a set of record by OfficeID and Operator.
		/// </summary>
		/// <param name="officeID">The key identifying the record.</param>
		/// <param name="StartDate">The key identifying the record.</param>
		/// <param name="EndDate">The key identifying the record.</param>
		/// <param name="Operator">The key identifying the record.</param>
		/// <returns></returns>
		public DataSet FindRecordByOfficeIdAndOperatorRules( string officeID,string StartDate,string EndDate,string Operator)
		{			
			// Adds an operator filter to the office and date-range query. All four values are
			// strings passed straight through.
			DynamicEffectiveDailyReportRules rules = new DynamicEffectiveDailyReportRules();
			return rules.FindRecordByOfficeIdAndOperatorRules(officeID,StartDate,EndDate,Operator);
		}

		/// <summary>
		/// Deletes the records of an office on a date.
		/// </summary>
		/// <param name="officeID">The key identifying the record.</param>
		/// <param name="Date">The key identifying the record.</param>
		/// <returns></returns>
		public int deleteRecordByOfficeIdRules(string officeID,string Date)
		{			
			// Returns the int from the rules layer unchanged. Exceptions are not wrapped.
			DynamicEffectiveDailyReportRules rules = new DynamicEffectiveDailyReportRules();
			return rules.deleteRecordByOfficeIdRules(officeID,Date);
		}

		/// <summary>
		/// Finds a set of record by date.
		/// </summary>
		/// <param name="Date">The key identifying the record.</param>
		/// <returns></returns>
		public DataSet FindRecordExistByDateTimeFacade(DateTime Date)
		{			
			DynamicEffectiveDailyReportRules rules = new DynamicEffectiveDailyReportRules();
			// Takes a DateTime instead of a string, so callers need no date format. Any
			// time-of-day part is passed on with the value.
			return rules.FindRecordExistByDateTimeRules(Date);
		}

		/// <summary>
		/// Finds the previous day's set of record by date.
		/// </summary>
		/// <param name="Date">The key identifying the record.</param>
		/// <returns></returns>
		public DataSet FindYestodayRecordExistByDateTimeFacade(DateTime Date)
		{			
			DynamicEffectiveDailyReportRules rules = new DynamicEffectiveDailyReportRules();
			// The caller passes the report date itself. The rules method does the lookup for the
			// previous day.
			return rules.FindYestodayRecordExistByDateTimeRules(Date);
		}

		/// <summary>
		/// Finds a set of record by OfficeID and date.
		/// </summary>
		/// <param name="officeID">The key identifying the record.</param>
		/// <param name="Date">The key identifying the record.</param>
		/// <returns></returns>
		public DataSet FindOneRecordExistByDateTimeFacade( string officeID,DateTime Date)
		{			
			DynamicEffectiveDailyReportRules rules = new DynamicEffectiveDailyReportRules();
			// Combines the office filter with a DateTime, unlike the string-based
			// FindRecordByOfficeId overloads.
			return rules.FindOneRecordExistByDateTimeRules(officeID,Date);
		}

		/// <summary>
		/// Checks whether records exist for a date.
		/// </summary>
		/// <param name="Date">The key identifying the record</param>
		/// <returns></returns>
		public bool FindRecordIsExistByDateTimeFacade(DateTime Date)
		{			
			DynamicEffectiveDailyReportRules rules = new DynamicEffectiveDailyReportRules();
			// The bool comes straight from the rules layer. Failures are not wrapped, so a query
			// error appears as an exception, not as false.
			return rules.FindRecordIsExistByDateTimeRules(Date);
		}

		/// <summary>
		/// Checks whether records exist for an OfficeID and a date.
		/// </summary>
		/// <param name="officeID">The key identifying the record.</param>
		/// <param name="Date">The key identifying the record.</param>
		/// <returns></returns>
		public bool FindOneRecordIsExistByDateTimeFacade(string officeID,DateTime Date)
		{			
			DynamicEffectiveDailyReportRules rules = new DynamicEffectiveDailyReportRules();
			// Office-specific form of the existence check above. It also passes exceptions through
			// unwrapped.
			return rules.FindOneRecordIsExistByDateTimeRules(officeID,Date);
		}

		/// <summary>
		/// Finds the in-hospital patients by OfficeID and date.
		/// </summary>
		/// <param name="officeID">The key identifying the record.</param>
		/// <param name="Date">The key identifying the record</param>
		/// <returns></returns>
		public DataSet FindInhosPatientInfoFacade(string officeID,DateTime Date)
		{			
			DynamicEffectiveDailyReportRules rules = new DynamicEffectiveDailyReportRules();
			// Office and DateTime pass straight through. This facade applies no filter of its own.
			return rules.FindInhosPatientInfoRules(officeID,Date);
		}

		/// <summary>
		/// Checks the operator mark of the records of a date.
		/// </summary>
		/// <param name="Date">The key identifying the record</param>
		/// <returns></returns>
		public bool FindRecordIsOperatorMarkByDateTimeFacade(DateTime Date)
		{	
			DynamicEffectiveDailyReportRules rules = new DynamicEffectiveDailyReportRules();
			// The result comes straight from the rules layer. Errors are not turned into false.
			return rules.FindRecordIsOperatorMarkByDateTimeRules(Date);
		}

		/// <summary>
		/// Counts the records by OfficeID and StartDate and EndDate.
		/// </summary>
		/// <param name="officeID">The key identifying the record.</param>
		/// <param name="StartDate">The key identifying the record</param>
		/// <param name="EndDate">The key identifying the record</param>
		/// <returns></returns>
		public int FindInhoscountFacade(string officeID,DateTime StartDate, DateTime EndDate)
		{			
			DynamicEffectiveDailyReportRules rules = new DynamicEffectiveDailyReportRules();
			// The office-specific count overload. Both bounds are DateTime and are forwarded
			// without checking their order.
			return rules.FindInhoscountRule(officeID,StartDate,EndDate);
		}

		/// <summary>
		/// Counts the records by StartDate and EndDate.
		/// </summary>
		/// <param name="StartDate">The key identifying the record</param>
		/// <param name="EndDate">The key identifying the record</param>
		/// <returns></returns>
		public int FindInhoscountFacade(DateTime StartDate, DateTime EndDate)
		{			
			DynamicEffectiveDailyReportRules rules = new DynamicEffectiveDailyReportRules();			
			// The same count without an office filter. Overload resolution picks this version when
			// no office id is given.
			return rules.FindInhoscountRule(StartDate,EndDate);
		}
	}
}
