/*
 * Forwards every operation to LeaveHosSendLeechdomRules: entity writes, insertSendLeeEntity,
 * several report and query lookups that return DataSets, and three lookups that return strings.
 * Each method makes a new rules object for that single call and returns its result as is, so no
 * state carries over between calls and the facade imposes no call order. Every exception is caught
 * and replaced by LogonException, which keeps the original message and holds the original
 * exception as inner exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Pharmacy;
namespace BusinessFacade.His.Pharmacy
{
	/// <summary>
	/// The MarshalByRefObject base lets clients in another application domain call these methods
	/// through a proxy.
	/// </summary>
	public class LeaveHosSendLeechdomFacade : MarshalByRefObject
	{
		public LeaveHosSendLeechdomFacade()
		{
		
		}
		/// <summary>
		/// Unlike updateEntity and deleteEntity, insertion returns the int produced by
		/// LeaveHosSendLeechdomRules.insertEntity, passed back unchanged.
		/// </summary>
		public int insertEntity(DataSet entityData)
		{
			try
			{
				LeaveHosSendLeechdomRules facadeRules = new LeaveHosSendLeechdomRules();
				return facadeRules.insertEntity(entityData);
			}
			catch (Exception systemEx)
			{
				// The int is only returned when no exception occurs; otherwise the caller receives
				// a LogonException wrapping the original.
				throw new LogonException(systemEx.Message,systemEx);
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
				LeaveHosSendLeechdomRules facadeRules = new LeaveHosSendLeechdomRules();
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
				LeaveHosSendLeechdomRules facadeRules = new LeaveHosSendLeechdomRules();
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
				LeaveHosSendLeechdomRules facadeRules = new LeaveHosSendLeechdomRules();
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
				LeaveHosSendLeechdomRules facadeRules = new LeaveHosSendLeechdomRules();
				return facadeRules.FindByPrimaryKey(KeyValue);
			}
			catch (Exception systemEx)
			{
				throw new LogonException(systemEx.Message,systemEx);
			}
		}

        /// <summary>
        /// Takes a record DataSet plus the operation time, operator ID and officeSendLeeNum, and
        /// returns the DataSet that the rules layer produces rather than returning nothing like the
        /// other writes.
        /// </summary>
        public DataSet insertSendLeeEntity(DataSet dsLeaveHosLeechdomRecord, DateTime operateTime, string operatorId, string officeSendLeeNum)
        {
            try
            {
                LeaveHosSendLeechdomRules facadeRules = new LeaveHosSendLeechdomRules();
                return facadeRules.insertSendLeeEntity(dsLeaveHosLeechdomRecord, operateTime, operatorId, officeSendLeeNum);
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }

        /// <summary>
        /// The lookup is keyed on inHosId and then detailAccountId; both are strings, so swapping
        /// them would still compile and the arguments must follow the declared order.
        /// </summary>
        public DataSet GetReportData(string inHosId, string detailAccountId)
        {
            try
            {
                LeaveHosSendLeechdomRules facadeRules = new LeaveHosSendLeechdomRules();
                return facadeRules.GetReportData(inHosId, detailAccountId);
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }

        /// <summary>
        /// sendLeeTime arrives as a DateTime, unlike the string start and end times of
        /// FindOfficeLeechdomUsePercent, so any date parsing for this query is already done by the
        /// caller.
        /// </summary>
        public DataSet GetOfficeSendLeechdomInfo(DateTime sendLeeTime, string officeId, string pharmacyId, int state)
        {
            try
            {
                LeaveHosSendLeechdomRules facadeRules = new LeaveHosSendLeechdomRules();
                return facadeRules.GetOfficeSendLeechdomInfo(sendLeeTime, officeId, pharmacyId, state);
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }

        /// <summary>
        /// Has the same two-string shape as GetReportData but forwards to QuerySendLeechdomData;
        /// both identifiers are passed by position, so their order must match the rules method.
        /// </summary>
        public DataSet QuerySendLeechdomData(string InHosID, string DetailID)
        {
            try
            {
                LeaveHosSendLeechdomRules facadeRules = new LeaveHosSendLeechdomRules();
                return facadeRules.QuerySendLeechdomData(InHosID, DetailID);
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }

        public DataSet FindOfficeSendLeeInfo(DateTime sendDate, string pharmacyId)
        {
            try
            {
                LeaveHosSendLeechdomRules facadeRules = new LeaveHosSendLeechdomRules();
                return facadeRules.FindOfficeSendLeeInfo(sendDate, pharmacyId);
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }

        /// <summary>
        /// Overload keyed only by officeSendLeeNum, while the one above filters by sendDate and
        /// pharmacyId; overload resolution picks between them from the argument list.
        /// </summary>
        public DataSet FindOfficeSendLeeInfo(string officeSendLeeNum)
        {
            try
            {
                LeaveHosSendLeechdomRules facadeRules = new LeaveHosSendLeechdomRules();
                return facadeRules.FindOfficeSendLeeInfo(officeSendLeeNum);
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }

        /// <summary>
        /// Takes no arguments and returns the rules layer's string unchanged;
        /// FindLeaveHosInHosIdSendLeeNum and FindLeaveHosDetailIdSendLeeNum below follow the same
        /// pattern.
        /// </summary>
        public string FindLeaveHosOfficeSendLeeNum()
        {
            try
            {
                LeaveHosSendLeechdomRules facadeRules = new LeaveHosSendLeechdomRules();
                return facadeRules.FindLeaveHosOfficeSendLeeNum();
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }

        public string FindLeaveHosInHosIdSendLeeNum()
        {
            try
            {
                LeaveHosSendLeechdomRules facadeRules = new LeaveHosSendLeechdomRules();
                return facadeRules.FindLeaveHosInHosIdSendLeeNum();
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }

        public string FindLeaveHosDetailIdSendLeeNum()
        {
            try
            {
                LeaveHosSendLeechdomRules facadeRules = new LeaveHosSendLeechdomRules();
                return facadeRules.FindLeaveHosDetailIdSendLeeNum();
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }

        /// <summary>
        /// startTime and endTime are strings here, not DateTime, so their format is whatever the
        /// rules layer accepts; this facade passes them on without parsing.
        /// </summary>
        public DataSet FindOfficeLeechdomUsePercent(string startTime, string endTime, string leechdomClass)
        {
            try
            {
                LeaveHosSendLeechdomRules facadeRules = new LeaveHosSendLeechdomRules();
                return facadeRules.FindOfficeLeechdomUsePercent(startTime, endTime, leechdomClass);
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }

        /// <summary>
        /// The time bounds are strings here as well; the order is LeechdomNo, StartTime, EndTime,
        /// Pharmacyid, both here and in the call below.
        /// </summary>
        public DataSet FindAllSendLeeDetailInfo(string LeechdomNo, string StartTime, string EndTime, string Pharmacyid)
        {
            try
            {
                LeaveHosSendLeechdomRules facadeRules = new LeaveHosSendLeechdomRules();
                return facadeRules.FindAllSendLeeDetailInfo(LeechdomNo, StartTime,EndTime ,Pharmacyid);
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }

        public DataSet FindEnd5SendLeechdomInfo(string pharmacyId, string operatorId)
        {
            try
            {
                LeaveHosSendLeechdomRules facadeRules = new LeaveHosSendLeechdomRules();
                return facadeRules.FindEnd5SendLeechdomInfo(pharmacyId, operatorId);
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }

        /// <summary>
        /// All six parameters, including statType, are strings passed straight through; because
        /// they share one type, a misordered argument still compiles, so callers must follow the
        /// declared order.
        /// </summary>
        public DataSet FindSendSelfLeechdomSum(string startTime, string endTime, string statType, string pharmacyID, string officeID, string doctorID)
        {
            try
            {
                LeaveHosSendLeechdomRules facadeRules = new LeaveHosSendLeechdomRules();
                return facadeRules.FindSendSelfLeechdomSum(startTime, endTime, statType, pharmacyID, officeID, doctorID);
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }
	}
}
