/*
 * Gives remote callers a single entry point to LeaveHosChargeDetailRules: entity insert, update
 * and delete, key lookups, queries by an in-hos id with or without a current mark, invoice
 * handling, refund posting, and statistics and report queries. Each method builds a new rules
 * object through the ILeaveHosChargeDetailRules interface, calls the member of the same name, and
 * returns its result unchanged. Several methods return data through out DataSets instead of a
 * return value. The facade holds no fields, so calls can come in any order. Every failure is
 * rethrown as LogonException with the original message and the original exception as
 * InnerException.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Inpatient
{
	/// <summary>
	/// As a MarshalByRefObject, the facade is reached through a proxy when hosted in another
	/// application domain, so every DataSet argument, out value and result is marshalled across
	/// that boundary.
	/// </summary>
	public class LeaveHosChargeDetailFacade : MarshalByRefObject
	{
		public LeaveHosChargeDetailFacade()
        {
        }

		/// <summary>
		/// The three entity methods hand the caller's DataSet to the rules layer unchanged. Which
		/// rows are inserted, updated or deleted is decided there.
		/// </summary>
		public void insertEntity(DataSet entityData)
        {
			try
            {
				// Creating the rules object inside the try means a failure in its constructor is
				// also rewrapped as LogonException.
				IBusinessRules.His.Inpatient.ILeaveHosChargeDetailRules boLeaveHosChargeDetailRules = new BusinessRules.His.Inpatient.LeaveHosChargeDetailRules();
				boLeaveHosChargeDetailRules.insertEntity(entityData);
			}
			catch(Exception exp) 
			{
				// The new exception is thrown from this catch, so its stack trace starts here and
				// the frame that failed is only in InnerException's trace.
				throw new LogonException(exp.Message, exp);
			}
		}

		public void updateEntity(DataSet entityData)
        {
			try
            {
				IBusinessRules.His.Inpatient.ILeaveHosChargeDetailRules boLeaveHosChargeDetailRules = new BusinessRules.His.Inpatient.LeaveHosChargeDetailRules();
				boLeaveHosChargeDetailRules.updateEntity(entityData);
			}
			catch(Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		public void deleteEntity(DataSet entityData)
        {
			try
            {
				IBusinessRules.His.Inpatient.ILeaveHosChargeDetailRules boLeaveHosChargeDetailRules = new BusinessRules.His.Inpatient.LeaveHosChargeDetailRules();
				boLeaveHosChargeDetailRules.deleteEntity(entityData);
			}
			catch(Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// Single-key lookup. An ArrayList argument resolves to the next overload instead, because
		/// C# prefers the more specific parameter type.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
        {
			try
            {
				IBusinessRules.His.Inpatient.ILeaveHosChargeDetailRules boLeaveHosChargeDetailRules = new BusinessRules.His.Inpatient.LeaveHosChargeDetailRules();
				return boLeaveHosChargeDetailRules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// The same ArrayList instance is forwarded, and its count and element types are not
		/// checked here.
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
			try
            {
				IBusinessRules.His.Inpatient.ILeaveHosChargeDetailRules boLeaveHosChargeDetailRules = new BusinessRules.His.Inpatient.LeaveHosChargeDetailRules();
				return boLeaveHosChargeDetailRules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// Takes no filter, so the size of the result is limited only by what the rules layer
		/// selects.
		/// </summary>
		public DataSet FindAll()
		{
			try
			{
				IBusinessRules.His.Inpatient.ILeaveHosChargeDetailRules boLeaveHosChargeDetailRules = new BusinessRules.His.Inpatient.LeaveHosChargeDetailRules();
				return boLeaveHosChargeDetailRules.FindAll();
			}
			catch(Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			}				
		}

		/// <summary>
		/// This form has no currentMark. Which rows are returned without one is decided by the
		/// rules layer's one-argument overload.
		/// </summary>
		public DataSet FindByInHosID(string strInHosID)
		{
			try
			{
				IBusinessRules.His.Inpatient.ILeaveHosChargeDetailRules boLeaveHosChargeDetailRules = new BusinessRules.His.Inpatient.LeaveHosChargeDetailRules();
				return boLeaveHosChargeDetailRules.FindByInHosID(strInHosID);
			}
			catch(Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			}
		}
		/// <summary>
		/// Adds currentMark, which is forwarded unchanged to the two-argument rules overload.
		/// </summary>
		public DataSet FindByInHosID(string strInHosID, int currentMark)
		{
			try
			{
				IBusinessRules.His.Inpatient.ILeaveHosChargeDetailRules boLeaveHosChargeDetailRules = new BusinessRules.His.Inpatient.LeaveHosChargeDetailRules();
				return boLeaveHosChargeDetailRules.FindByInHosID(strInHosID, currentMark);
			}
			catch(Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			}
		}
		/// <summary>
		/// Takes the same inputs as FindByInHosID(string, int) and differs only in the rules method
		/// it calls.
		/// </summary>
		public DataSet FindFeeNoRefundmentByInHosID( string strInHosID , int currentMark)
		{
			try
			{
				IBusinessRules.His.Inpatient.ILeaveHosChargeDetailRules boLeaveHosChargeDetailRules = new BusinessRules.His.Inpatient.LeaveHosChargeDetailRules();
				return boLeaveHosChargeDetailRules.FindFeeNoRefundmentByInHosID( strInHosID , currentMark);
			}
			catch(Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			}
		}
		/// <summary>
		/// Also takes strInHosID and currentMark and forwards them to its own rules query.
		/// </summary>
		public DataSet FindRecordRefundmentByInHosID( string strInHosID , int currentMark)
		{
			try
			{
				IBusinessRules.His.Inpatient.ILeaveHosChargeDetailRules boLeaveHosChargeDetailRules = new BusinessRules.His.Inpatient.LeaveHosChargeDetailRules();
				return boLeaveHosChargeDetailRules.FindRecordRefundmentByInHosID( strInHosID , currentMark);
			}
			catch(Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			}
		}

        /// <summary>
        /// Returns nothing, so success shows only as the absence of a LogonException.
        /// </summary>
        public void OutHosInvoiceDepose(DataSet invoiceUseDetailData)
        {
            try
            {
                IBusinessRules.His.Inpatient.ILeaveHosChargeDetailRules boLeaveHosChargeDetailRules = new BusinessRules.His.Inpatient.LeaveHosChargeDetailRules();
                boLeaveHosChargeDetailRules.OutHosInvoiceDepose(invoiceUseDetailData);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
		/// 费用发票补印
		/// </summary>
		public void OutHosInvoiceRePrint(DataSet invoiceUseDetailData,string strInHosID)
		{
			try
			{
				// The invoice DataSet and strInHosID are forwarded together, and the facade does
				// not check that they belong together.
				IBusinessRules.His.Inpatient.ILeaveHosChargeDetailRules boLeaveHosChargeDetailRules = new BusinessRules.His.Inpatient.LeaveHosChargeDetailRules();
				boLeaveHosChargeDetailRules.OutHosInvoiceRePrint(invoiceUseDetailData,strInHosID);
			}
			catch(Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			}
		}

        /// <summary>
        /// The order is inhosID, currentMark, inhosRebateID, so swapping the two strings still
        /// compiles but queries the wrong rows.
        /// </summary>
        public DataSet getChargeDetailByLeechdom(string inhosID, int currentMark, string inhosRebateID)
        {
            try
            {
                IBusinessRules.His.Inpatient.ILeaveHosChargeDetailRules boLeaveHosChargeDetailRules = new BusinessRules.His.Inpatient.LeaveHosChargeDetailRules();
                return boLeaveHosChargeDetailRules.getChargeDetailByLeechdom(inhosID, currentMark, inhosRebateID);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// The extra parentheses only group the call, and the DataSet is returned exactly as the
        /// rules layer produced it.
        /// </summary>
        public DataSet GetMidAccountChargeDataByInHosID(string InHosID)
        {
			try
			{
				IBusinessRules.His.Inpatient.ILeaveHosChargeDetailRules boLeaveHosChargeDetailRules = new BusinessRules.His.Inpatient.LeaveHosChargeDetailRules();
				return (boLeaveHosChargeDetailRules.GetMidAccountChargeDataByInHosID(InHosID));
			}
			catch(Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			}       
        }

		/// <summary>
		/// Both out DataSets are assigned by the rules call. If that call throws, the caller gets
		/// LogonException and no values from this method.
		/// </summary>
		public void GetTreeDs(out DataSet dsInHos,out DataSet dsOffice)
		{
			try
			{
				IBusinessRules.His.Inpatient.ILeaveHosChargeDetailRules boLeaveHosChargeDetailRules = new BusinessRules.His.Inpatient.LeaveHosChargeDetailRules();
				boLeaveHosChargeDetailRules.GetTreeDs(out dsInHos,out dsOffice);
			}
			catch(Exception exp) 
			{
                throw new LogonException(exp.Message, exp);
			} 
		}

		/// <summary>
		/// One rules call fills both dsCharge and dsLeechdom, so the two sets come from the same
		/// request for the given InHosID and CurrentInHosMark.
		/// </summary>
		public void GetLeaveHosChargeByInHosID(string InHosID,int CurrentInHosMark,out DataSet dsCharge,out DataSet dsLeechdom)
        {
			try
            {
				IBusinessRules.His.Inpatient.ILeaveHosChargeDetailRules boLeaveHosChargeDetailRules = new BusinessRules.His.Inpatient.LeaveHosChargeDetailRules();
				boLeaveHosChargeDetailRules.GetLeaveHosChargeByInHosID(InHosID,CurrentInHosMark,out dsCharge,out dsLeechdom);
			}
			catch(Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// Takes the same key pair as GetLeaveHosChargeByInHosID but returns a single DataSet
		/// instead of two out parameters.
		/// </summary>
		public DataSet GetChargeDataByInHosID(string InHosID,int CurrentInHosMark)
		{	
			try
			{
				IBusinessRules.His.Inpatient.ILeaveHosChargeDetailRules boLeaveHosChargeDetailRules = new BusinessRules.His.Inpatient.LeaveHosChargeDetailRules();
				return boLeaveHosChargeDetailRules.GetChargeDataByInHosID(InHosID,CurrentInHosMark);
			}
			catch(Exception exp) 
			{
                throw new LogonException(exp.Message, exp);
			} 
		}

		/// <summary>
		/// Both DataSets and OperatorID go to the rules layer in one call. This facade adds no
		/// transaction, so whether the charge and leechdom records are written atomically depends
		/// on that layer.
		/// </summary>
		public void postLeaveHosRefundInfo(string InHosID, int CurrentInHosMark,DataSet dsCharge,DataSet dsLeechdomRecord,string OperatorID)
		{
			try
			{
				IBusinessRules.His.Inpatient.ILeaveHosChargeDetailRules boLeaveHosChargeDetailRules = new BusinessRules.His.Inpatient.LeaveHosChargeDetailRules();
				boLeaveHosChargeDetailRules.postLeaveHosRefundInfo(InHosID,CurrentInHosMark,dsCharge,dsLeechdomRecord,OperatorID);
			}
			catch(Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			} 
		}

		#region 统计，报表

		/// <summary>
		/// StartTime and EndTime are forwarded as given, with no check that the range is ordered.
		/// </summary>
		public DataSet QuaryLeaveHosChargeReportItemStatic(DateTime StartTime,DateTime EndTime)
		{
			try
			{
				IBusinessRules.His.Inpatient.ILeaveHosChargeDetailRules boLeaveHosChargeDetailRules = new BusinessRules.His.Inpatient.LeaveHosChargeDetailRules();
				return (boLeaveHosChargeDetailRules.QuaryLeaveHosChargeReportItemStatic(StartTime,EndTime));
			}
			catch(Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			} 
		}
		/// <summary>
		/// Unlike most lookups in this class, this one takes only the in-hos id and no current
		/// mark.
		/// </summary>
		public DataSet QuaryLeaveHosChargeSort(string inHosID)
		{
			try
			{
				IBusinessRules.His.Inpatient.ILeaveHosChargeDetailRules boLeaveHosChargeDetailRules = new BusinessRules.His.Inpatient.LeaveHosChargeDetailRules();
				return (boLeaveHosChargeDetailRules.QuaryLeaveHosChargeSort(inHosID));
			}
			catch(Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			} 
		}

		/// <summary>
		/// Forwards InHosID and CurrentInHosMark unchanged and returns the rules layer's DataSet.
		/// </summary>
		public DataSet GetLeaveHosChargeByInHosIDandCurrentInHosMark(string InHosID, int CurrentInHosMark)
        {
			try
			{
				IBusinessRules.His.Inpatient.ILeaveHosChargeDetailRules boLeaveHosChargeDetailRules = new BusinessRules.His.Inpatient.LeaveHosChargeDetailRules();
				return boLeaveHosChargeDetailRules.GetLeaveHosChargeByInHosIDandCurrentInHosMark(InHosID, CurrentInHosMark);
			}
			catch(Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			}        
        }
        /// <summary>
        /// Two-argument form that passes CurrentInHosMark to the matching rules overload.
        /// </summary>
        public DataSet GetBalanceChargeByInHosIDandCurrentInHosMark(string InHosID, int CurrentInHosMark)
        {
            try
            {
                IBusinessRules.His.Inpatient.ILeaveHosChargeDetailRules boLeaveHosChargeDetailRules = new BusinessRules.His.Inpatient.LeaveHosChargeDetailRules();
                return boLeaveHosChargeDetailRules.GetBalanceChargeByInHosIDandCurrentInHosMark(InHosID, CurrentInHosMark);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// The one-argument overload has no CurrentInHosMark despite its name, and calls the rules
        /// layer's one-argument overload.
        /// </summary>
        public DataSet GetBalanceChargeByInHosIDandCurrentInHosMark(string InHosID)
        {
            try
            {
                IBusinessRules.His.Inpatient.ILeaveHosChargeDetailRules boLeaveHosChargeDetailRules = new BusinessRules.His.Inpatient.LeaveHosChargeDetailRules();
                return boLeaveHosChargeDetailRules.GetBalanceChargeByInHosIDandCurrentInHosMark(InHosID);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
		/// <summary>
		/// Takes the same inputs as GetLeaveHosPatientChargeAccount below, and the two differ only
		/// in the rules method called.
		/// </summary>
		public DataSet GetLeaveHosPatientChargeDetail(string InHosID, int CurrentInHosMark)
        {
            try
            {
                IBusinessRules.His.Inpatient.ILeaveHosChargeDetailRules boLeaveHosChargeDetailRules = new BusinessRules.His.Inpatient.LeaveHosChargeDetailRules();
                return boLeaveHosChargeDetailRules.GetLeaveHosPatientChargeDetail(InHosID, CurrentInHosMark);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
		public DataSet GetLeaveHosPatientChargeAccount(string InHosID, int CurrentInHosMark)
        {
            try
            {
                IBusinessRules.His.Inpatient.ILeaveHosChargeDetailRules boLeaveHosChargeDetailRules = new BusinessRules.His.Inpatient.LeaveHosChargeDetailRules();
                return boLeaveHosChargeDetailRules.GetLeaveHosPatientChargeAccount(InHosID, CurrentInHosMark);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
		/// <summary>
		/// The three PatientChargeRateAccount queries share the startTime and endTime range, which
		/// is passed unchecked.
		/// </summary>
		public DataSet PatientChargeRateAccount_Office(DateTime startTime,DateTime endTime)
		{
			try
			{
				IBusinessRules.His.Inpatient.ILeaveHosChargeDetailRules boLeaveHosChargeDetailRules = new BusinessRules.His.Inpatient.LeaveHosChargeDetailRules();
				return (boLeaveHosChargeDetailRules.PatientChargeRateAccount_Office(startTime,endTime));
			}
			catch(Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			} 
		}
		public DataSet PatientChargeRateAccount_Person(DateTime startTime,DateTime endTime)
		{
			try
			{
				IBusinessRules.His.Inpatient.ILeaveHosChargeDetailRules boLeaveHosChargeDetailRules = new BusinessRules.His.Inpatient.LeaveHosChargeDetailRules();
				return (boLeaveHosChargeDetailRules.PatientChargeRateAccount_Person(startTime,endTime));
			}
			catch(Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			} 
		}
		/// <summary>
		/// Like the other two rate queries, but adds an operatorid string that is forwarded
		/// unchanged.
		/// </summary>
		public DataSet PatientChargeRateAccount_Operator(DateTime startTime,DateTime endTime,string operatorid)
		{
			try
			{
				IBusinessRules.His.Inpatient.ILeaveHosChargeDetailRules boLeaveHosChargeDetailRules = new BusinessRules.His.Inpatient.LeaveHosChargeDetailRules();
				return (boLeaveHosChargeDetailRules.PatientChargeRateAccount_Operator(startTime,endTime,operatorid));
			}
			catch(Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			} 
		}

		/// <summary>
		/// Looks up charge details by invoiceID alone and returns the rules layer's result
		/// directly.
		/// </summary>
		public DataSet FindChargeDetailByInvoiceID(string invoiceID)
		{
			try
			{
				IBusinessRules.His.Inpatient.ILeaveHosChargeDetailRules boLeaveHosChargeDetailRules = new BusinessRules.His.Inpatient.LeaveHosChargeDetailRules();
				return (boLeaveHosChargeDetailRules.FindChargeDetailByInvoiceID(invoiceID));
			}
			catch(Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			} 
		}
        /// <summary>
        /// Takes arguments in the order inhosid, currentInHosMark, rebateid, the same layout as
        /// getChargeDetailByLeechdom, so the two calls can share a caller's values.
        /// </summary>
        public DataSet GetLOutOfHospitalReportData(string inhosid, int currentInHosMark, string rebateid)
        {
            try
            {
                IBusinessRules.His.Inpatient.ILeaveHosChargeDetailRules boLeaveHosChargeDetailRules = new BusinessRules.His.Inpatient.LeaveHosChargeDetailRules();
                return boLeaveHosChargeDetailRules.GetLOutOfHospitalReportData(inhosid, currentInHosMark, rebateid);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

		#endregion

    }
}
