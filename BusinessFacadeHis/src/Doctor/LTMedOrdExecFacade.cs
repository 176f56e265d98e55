/*
 * Forwards each call to a new LTMedOrdExecRules instance and returns its result unchanged, so
 * instances can be used through a proxy from another application domain. Every public method
 * follows one shape: build the rules object, pass the arguments through in the same order, and
 * turn any exception into a LogonException. That exception keeps the original message and holds
 * the original as its inner exception. The class has no fields, so calls share no state here and
 * may come in any order; any ordering or transactional rule belongs to the rules layer.
 */
using System.Collections;
using System;
using System.Data;
using EntityData.His.Doctor;
using BusinessRules.His.Doctor;
using Sylatro.ExceptionManagement;
using EntityData.His.Inpatient;


namespace BusinessFacade.His.Doctor
{
	/// <summary>
	/// Deriving from MarshalByRefObject means a caller in another domain holds a proxy and every
	/// call runs where this object lives. InitializeLifetimeService is not overridden, so the
	/// default remoting lease decides how long an idle instance survives.
	/// </summary>
	public class LTMedOrdExecFacade : System.MarshalByRefObject 
	{
		public LTMedOrdExecFacade()
		{
		}

		/// <summary>
		/// Both ref arguments go straight into the rules call, so any object the rules assign to
		/// inHosRecoed or inHosChargeDetail replaces the caller's variable. The returned DataSet is
		/// the rules' own result, not a copy.
		/// </summary>
		public DataSet insertEntity(DataSet entityData, System.DateTime ExecuteDate, string OperatorID, string OperatorOfficeID, int Type, bool LogWrite, ref InHosRecordData inHosRecoed, ref InHosChargeDetailData inHosChargeDetail)
		{
			try
			{
				return new LTMedOrdExecRules().insertEntity(entityData, ExecuteDate, OperatorID, OperatorOfficeID, Type, LogWrite, ref inHosRecoed, ref inHosChargeDetail);
			}
			catch(Exception ex)
			{
				// Catching Exception also catches a LogonException raised inside the rules, which
				// is then wrapped a second time. To reach the root cause, follow InnerException
				// until it is null.
				throw new LogonException(ex.Message,ex);
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
				new LTMedOrdExecRules().updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public void updateApplication(DataSet entityData)
		{
			try
			{
				new LTMedOrdExecRules().updateApplication(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			try
			{
				new LTMedOrdExecRules().deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
 
		/// <summary>
		/// Overload choice is fixed at compile time by the argument's static type. An ArrayList
		/// held in an Object variable therefore reaches this overload, not the ArrayList one below.
		/// </summary>
		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			try
			{
				return new LTMedOrdExecRules().FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				return new LTMedOrdExecRules().FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public DataSet FindVenaLiquid(string InHosOfficeID)
		{
			try
			{
				return new LTMedOrdExecRules().FindVenaLiquid(InHosOfficeID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// The string-only overload above takes an office ID, while this one takes an inpatient ID
		/// plus an int mark. Both go to same-named rules methods with the arguments unchanged.
		/// </summary>
		public DataSet FindVenaLiquid(string InHosID, int CurrentInHosMark)
		{
			try
			{
				return new LTMedOrdExecRules().FindVenaLiquid(InHosID, CurrentInHosMark);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Both ref parameters are passed by reference into the rules call, so the caller sees
		/// whatever the rules leave in the audit data and the ArrayList. The int result is returned
		/// exactly as the rules produce it.
		/// </summary>
		public int updateLTMedOrdExec(ref LTMedOrdExecData lTMedOrdExecDataAuditing,string OperatorID,string OperatorOfficeID, ref ArrayList leechdomArray )
		{
			try
			{
				return new LTMedOrdExecRules().updateLTMedOrdExec(ref lTMedOrdExecDataAuditing,OperatorID,OperatorOfficeID, ref leechdomArray );
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public DataSet FindVenaLiquidByInHosID(string InHosID)
		{
			try
			{
				return new LTMedOrdExecRules().FindVenaLiquidByInHosID(InHosID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public DataSet FindVenaLiquidByInHosOffice(string InHosOfficeID)
		{
			try
			{
				return new LTMedOrdExecRules().FindVenaLiquidByInHosOffice(InHosOfficeID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public DataSet VenaLiquidSendListing(System.DateTime StartTime, string inhosOfficeID)
		{
			try
			{
				// StartTime is handed over with its time part and Kind intact. Any truncation to a
				// day, or any conversion, happens in the rules.
				return new LTMedOrdExecRules().VenaLiquidSendListing(StartTime, inhosOfficeID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public DataSet VenaLiquidSendDetail(System.DateTime StartTime, string inhosOfficeID)
		{
			try
			{
				return new LTMedOrdExecRules().VenaLiquidSendDetail(StartTime, inhosOfficeID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public DataSet VenaLiquidReturnDetail(System.DateTime StartTime)
		{
			try
			{
				return new LTMedOrdExecRules().VenaLiquidReturnDetail(StartTime);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public string FindAuditingExecDate(string InHosOfficeID)
		{
			try
			{
				return new LTMedOrdExecRules().FindAuditingExecDate(InHosOfficeID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public DataSet QuaryStopLeechdom(string InHosID)
		{
			try
			{
				return new LTMedOrdExecRules().QuaryStopLeechdom(InHosID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Calling with no argument and calling with an office ID run two different rules
		/// overloads. This facade adds no filtering of its own.
		/// </summary>
		public DataSet QuaryReturnApplicationLeechdom()
		{
			try
			{
				return new LTMedOrdExecRules().QuaryReturnApplicationLeechdom();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public DataSet QuaryReturnApplicationLeechdom(string InHosOfficeID)
		{
			try
			{
				return new LTMedOrdExecRules().QuaryReturnApplicationLeechdom(InHosOfficeID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public DataSet QuaryStopLeechdomByInHosOfficeID(string InHosOfficeID)
		{
			try
			{
				return new LTMedOrdExecRules().QuaryStopLeechdomByInHosOfficeID(InHosOfficeID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// AuditingDate and ExecDate arrive as strings and are passed on untouched, as are ParentNo
		/// and ConfigBatch. Parsing and format checks therefore belong to the rules method.
		/// </summary>
		public DataSet VenaLiquidReturnLeechdom(DataSet lTMedOrdExecReturnData, string InHosID, string ParentNo, string ConfigBatch, string AuditingDate, string ExecDate, string OperatorID)
		{
			try
			{
				return new LTMedOrdExecRules().VenaLiquidReturnLeechdom(lTMedOrdExecReturnData, InHosID, ParentNo, ConfigBatch, AuditingDate, ExecDate, OperatorID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public DataSet	QuaryNotChargeByInHosID(string InHosID)
		{
			try
			{
				return new LTMedOrdExecRules().QuaryNotChargeByInHosID(InHosID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public void updateBatch(DataSet entityData)
		{
			try
			{
				new LTMedOrdExecRules().updateBatch(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public DataSet QuaryOfficeAuditingDate(string InHosOfficeID)
		{
			try
			{
				return new LTMedOrdExecRules().QuaryOfficeAuditingDate(InHosOfficeID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// This three-string overload narrows the one-string overload by auditing date and batch.
		/// The strings reach the rules in the same positional order, so swapping AuditingDate and
		/// CONFIGBATCH would not be caught here.
		/// </summary>
		public DataSet QuaryStopLeechdomByInHosOfficeID(string InHosOfficeID, string AuditingDate, string CONFIGBATCH)
		{
			try
			{
				return new LTMedOrdExecRules().QuaryStopLeechdomByInHosOfficeID(InHosOfficeID, AuditingDate, CONFIGBATCH);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public DataSet QuaryMedordCount()
		{
			try
			{
				return new LTMedOrdExecRules().QuaryMedordCount();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public DataSet QuaryOfficeAuditingDateByAuditingDate(DateTime auditingDate)
		{
			try
			{
				return new LTMedOrdExecRules().QuaryOfficeAuditingDateByAuditingDate(auditingDate);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// The four-argument form targets one order by inpatient ID, admission mark and
		/// parent/child numbers. The single-argument overload below passes only the inpatient ID.
		/// </summary>
		public DataSet FindExecInfoForInvalid(string inhosID, int currentMark,int parentNO,int childNO) 
		{
			try
			{
				return new LTMedOrdExecRules().FindExecInfoForInvalid(inhosID, currentMark, parentNO, childNO);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}		
		}

		public DataSet FindExecInfoForInvalid(string inhosID)
		{
			try
			{
				return new LTMedOrdExecRules().FindExecInfoForInvalid(inhosID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}		
		}

		public DataSet QueryExecDetailCharge(string inhosID, int currentMark,int parentNO,int childNO)
		{
			try
			{
				return new LTMedOrdExecRules().QueryExecDetailCharge(inhosID, currentMark, parentNO, childNO);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 确认领取
		/// </summary>
		/// <param name="entityData"></param>
		public void UpdateTakeOperator(DataSet entityData)
		{
			try
			{
				new LTMedOrdExecRules().UpdateTakeOperator(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 执行确认长嘱临嘱未发送的药品
		/// </summary>
		public DataSet FindLongOrTmpUnSendLeechdoms(string tag,string tagValue, string applyType, string starttime, string endtime, string LongOrTmp,string pharmacyid)
		{
			try
			{
				// This facade does no null, empty or range checks on the seven strings, including
				// starttime and endtime. Whatever the caller sends reaches the rules as is.
				return new LTMedOrdExecRules().FindLongOrTmpUnSendLeechdoms(tag,tagValue, applyType, starttime, endtime, LongOrTmp, pharmacyid);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 确认病区长嘱临嘱
		/// </summary>
		public void UpdateTrueOperator(DataSet entityData)
		{
			try
			{
				// Like every other method here, a failure surfaces only as a LogonException. The
				// caller receives no partial-result indication from this layer.
				new LTMedOrdExecRules().UpdateTrueOperator(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
	}
}
