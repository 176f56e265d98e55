/*
 * Exposes the doctor work-case report operations as a thin pass-through layer. Each public method
 * builds a fresh DoctorWorkCaseReportRules object, forwards its arguments unchanged and returns
 * whatever that object returns. No state is kept between calls, so methods can be called in any
 * order and each call stands alone. Every failure from the rules layer is caught and rethrown as a
 * LogonException that carries the original message and the caught exception, so callers handle one
 * exception type. Overloads differ only in which office, doctor, date-range or flag arguments
 * reach the matching rules method.
 */
using System;
using System.Collections;
using System.Data;

using EntityData.His.PatientCase.Report_BaseData.Hospital_BellaNex;
using BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.PatientCase.Report_BaseData.Hospital_BellaNex
{
	/// <summary>
	/// Deriving from MarshalByRefObject lets a caller in another application domain or remoting
	/// context work through a proxy to one instance instead of a copy. The class has no fields, so
	/// proxies share nothing but the methods.
	/// </summary>
	public class DoctorWorkCaseReportFacade : MarshalByRefObject
	{
		/// <summary>
		/// There is nothing to set up, because every method creates its own rules object.
		/// </summary>
		public DoctorWorkCaseReportFacade()
		{
		}

		#region 基本代码

		// typeInsertCode
		public void insertEntity(System.Data.DataSet entityData)
		{
			// The whole DataSet goes to the rules layer as given. No rows or tables are checked
			// here, so an empty or null DataSet reaches it unchanged.
			try
			{
				BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex.DoctorWorkCaseReportRules theDoctorWorkCaseReportRules = new BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex.DoctorWorkCaseReportRules();

				theDoctorWorkCaseReportRules.insertEntity(entityData);
			}
			catch (Exception ex)
			{
				// The new exception keeps ex.Message as its message and is handed ex itself, so
				// the first cause stays attached. The same catch pattern repeats in every method
				// below.
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		// typeUpdateCode
		public void updateEntity(System.Data.DataSet entityData)
		{
			// This follows the same flow as insertEntity; which rows count as changed is decided
			// in the rules layer, not here.
			try
			{
				BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex.DoctorWorkCaseReportRules theDoctorWorkCaseReportRules = new BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex.DoctorWorkCaseReportRules();

				theDoctorWorkCaseReportRules.updateEntity(entityData);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		// typeDeleteCode
		public void deleteEntity(System.Data.DataSet entityData)
		{
			// Delete uses the same per-call rules object, and nothing here confirms that the rows
			// exist.
			try
			{
				BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex.DoctorWorkCaseReportRules theDoctorWorkCaseReportRules = new BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex.DoctorWorkCaseReportRules();

				theDoctorWorkCaseReportRules.deleteEntity(entityData);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		// typeGetByPKCode
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			// The key is typed object, so any single key value is passed through with no
			// conversion or null check.
			try
			{
				BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex.DoctorWorkCaseReportRules theDoctorWorkCaseReportRules = new BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex.DoctorWorkCaseReportRules();
				return theDoctorWorkCaseReportRules.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		// typeGetByPKForArrayListCode
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			// The argument stays typed as ArrayList, so overload resolution binds to the rules
			// FindByPrimaryKey that best matches ArrayList rather than forcing the object form.
			try
			{
				BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex.DoctorWorkCaseReportRules theDoctorWorkCaseReportRules = new BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex.DoctorWorkCaseReportRules();
				return theDoctorWorkCaseReportRules.FindByPrimaryKey(KeyValue);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		#endregion


		#region 增加的代码

		/// <summary>
		/// 根据Department和Date查询是否有DateTime的记录
		/// </summary>
		public DoctorWorkCaseReportData FindRecordByOfficeIdFacade(string officeID, string doctorID, DateTime StartDate)
		{
			
			// This returns a typed DoctorWorkCaseReportData rather than a plain DataSet. officeID,
			// doctorID and StartDate go to FindRecordByOfficeIdRules in that order.
			try
			{
				BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex.DoctorWorkCaseReportRules theDoctorWorkCaseReportRules = new BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex.DoctorWorkCaseReportRules();
				return theDoctorWorkCaseReportRules.FindRecordByOfficeIdRules(officeID, doctorID ,StartDate);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// 根据Department和Date查询是否有DateTime的记录
        /// </summary>
        public DoctorWorkCaseReportData FindRecordByOfficeIdFacade(string officeID, DateTime StartDate)
        {

            // This is the same lookup without a doctor argument: only officeID and StartDate are
            // forwarded, reaching the two-argument rules overload.
            try
            {
                BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex.DoctorWorkCaseReportRules theDoctorWorkCaseReportRules = new BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex.DoctorWorkCaseReportRules();
                return theDoctorWorkCaseReportRules.FindRecordByOfficeIdRules(officeID, StartDate);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 根据Department和Date判断是否有Date记录
		/// </summary>
        public bool FindRecordIsExistByDateTimeFacade(string officeID, string doctorID, DateTime Date)
		{
			// The rules layer gives a yes-or-no answer for this office, doctor and date, and no
			// record data comes back.
			try
			{
                BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex.DoctorWorkCaseReportRules theDoctorWorkCaseReportRules = new BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex.DoctorWorkCaseReportRules();
				return theDoctorWorkCaseReportRules.FindRecordIsExistByDateTimeRules(officeID, doctorID, Date);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// 根据Department和Date判断是否有Date记录
        /// </summary>
        public bool FindRecordIsExistByDateTimeFacade(string officeID, DateTime Date)
        {
            // In this two-argument form of the existence check, doctorID is not passed at all, so
            // the rules overload decides the doctor scope.
            try
            {
                BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex.DoctorWorkCaseReportRules theDoctorWorkCaseReportRules = new BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex.DoctorWorkCaseReportRules();
                return theDoctorWorkCaseReportRules.FindRecordIsExistByDateTimeRules(officeID, Date);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 按医生查询一个日期的记录
        /// </summary>
        public DataSet SelectRecordByDoctorIdFacade(string officeID, DateTime StartDate)
		{
			// Only officeID and a single StartDate are forwarded; this overload passes no doctor
			// identifier.
			try
			{
				BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex.DoctorWorkCaseReportRules theDoctorWorkCaseReportRules = new BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex.DoctorWorkCaseReportRules();
				return theDoctorWorkCaseReportRules.SelectRecordByDoctorIdRules(officeID, StartDate);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// 按医生查询一个日期的记录
        /// </summary>
        public DataSet SelectRecordByDoctorIdFacade(DateTime StartDate)
        {
            // Only a date goes through, so the office or doctor scope is chosen entirely by the
            // rules overload that takes one DateTime.
            try
            {
                BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex.DoctorWorkCaseReportRules theDoctorWorkCaseReportRules = new BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex.DoctorWorkCaseReportRules();
                return theDoctorWorkCaseReportRules.SelectRecordByDoctorIdRules(StartDate);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 按医生查询在一个时间段内总记录
		/// </summary>
		public DataSet SelectRecordByDoctorIdFacade(DateTime StartDate, DateTime EndDate)
		{
			// StartDate and EndDate are forwarded as given. Their order is not checked here, so an
			// EndDate earlier than StartDate reaches the rules layer unchanged.
			try
			{
				BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex.DoctorWorkCaseReportRules theDoctorWorkCaseReportRules = new BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex.DoctorWorkCaseReportRules();
				return theDoctorWorkCaseReportRules.SelectRecordByDoctorIdRules(StartDate, EndDate);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// 按医生查询在一个时间段内总记录
        /// </summary>
        public DataSet SelectRecordByDoctorIdFacade(string officeID, DateTime StartDate, DateTime EndDate)
        {
            // This adds officeID in front of the date pair, which matches the three-argument rules
            // overload.
            try
            {
                BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex.DoctorWorkCaseReportRules theDoctorWorkCaseReportRules = new BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex.DoctorWorkCaseReportRules();
                return theDoctorWorkCaseReportRules.SelectRecordByDoctorIdRules(officeID, StartDate, EndDate);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }



		/// <summary>
		/// 查询所有医疗组在某一天的总记录
		/// </summary>
		public DataSet SelectRecordByOfficeIdFacade(DateTime StartDate)
		{
		
			// This one-date query has no office argument and is sent to
			// SelectRecordByOfficeIdRules.
			try
			{
				BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex.DoctorWorkCaseReportRules theDoctorWorkCaseReportRules = new BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex.DoctorWorkCaseReportRules();
				return theDoctorWorkCaseReportRules.SelectRecordByOfficeIdRules(StartDate);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 查询所有医疗组在一段时间的总记录
		/// </summary>
		public DataSet SelectRecordByOfficeIdFacade(DateTime StartDate, DateTime EndDate)
		{
			// This is the range form of the same query; as with the other range methods, nothing
			// checks that StartDate precedes EndDate.
			try
			{
				BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex.DoctorWorkCaseReportRules theDoctorWorkCaseReportRules = new BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex.DoctorWorkCaseReportRules();
				return theDoctorWorkCaseReportRules.SelectRecordByOfficeIdRules(StartDate, EndDate);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// This narrows the one-date query by officeID, which is forwarded before the date.
		/// </summary>
		public DataSet SelectRecordByOfficeIdFacade(string officeID, DateTime StartDate)
		{
			try
			{
				BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex.DoctorWorkCaseReportRules theDoctorWorkCaseReportRules = new BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex.DoctorWorkCaseReportRules();
				return theDoctorWorkCaseReportRules.SelectRecordByOfficeIdRules(officeID, StartDate);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 保留为了兼容老版本的窗体
		/// </summary>
		public DataSet SelectRecordByDoctorIdFacade(DateTime StartDate, DateTime EndDate,bool Doctor)
		{
			// The bool Doctor is passed straight through with the date range, and its effect is
			// decided only inside the rules method.
			try
			{
				BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex.DoctorWorkCaseReportRules theDoctorWorkCaseReportRules = new BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex.DoctorWorkCaseReportRules();
				return theDoctorWorkCaseReportRules.SelectRecordByDoctorIdRules(StartDate,EndDate,Doctor);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 保留为了兼容老版本的窗体
		/// </summary>
		public DataSet SelectRecordByDoctorIdFacade(string officeID, DateTime StartDate, DateTime EndDate, bool Doctor)
		{
			// This matches the previous overload with officeID added first, giving four arguments
			// in the order officeID, StartDate, EndDate, Doctor.
			try
			{
				BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex.DoctorWorkCaseReportRules theDoctorWorkCaseReportRules = new BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex.DoctorWorkCaseReportRules();
				return theDoctorWorkCaseReportRules.SelectRecordByDoctorIdRules(officeID,StartDate,EndDate, Doctor);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		#endregion
	}
}
