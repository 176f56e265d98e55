/*
 * Declares operations on leave-hospital charge details, many of them taking an InHosID string and
 * often a current in-hospital mark int, and handing back DataSets. Besides DataSet insert, update
 * and delete, it covers invoice reprint and depose, refund posting, balance and charge queries,
 * and reports over a DateTime range. Two members return their results through out parameters
 * instead of a return value.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;

namespace IBusinessRules.His.Inpatient
{
    /// <summary>
    /// The public members of BusinessRules.His.Inpatient.LeaveHosChargeDetailRules.
    /// </summary>
    public interface ILeaveHosChargeDetailRules
    {
        void insertEntity(DataSet entityData);
        void updateEntity(DataSet entityData);
        void deleteEntity(DataSet entityData);
        DataSet FindByPrimaryKey(Object strKeyValue);
        DataSet FindByPrimaryKey(ArrayList KeyValue);
        DataSet FindAll();
        DataSet FindByInHosID(string strInHosID);
        /// <summary>
        /// This overload adds a currentMark int to the InHosID lookup above, and the callers choose
        /// by argument count.
        /// </summary>
        DataSet FindByInHosID(string strInHosID, int currentMark);
        DataSet FindFeeNoRefundmentByInHosID(string strInHosID,int currentMark);
        DataSet FindRecordRefundmentByInHosID(string strInHosID, int currentMark);
        void OutHosInvoiceRePrint(DataSet invoiceUseDetailData,string strInHosID);
        void OutHosInvoiceDepose(DataSet invoiceUseDetailData);
        DataSet getChargeDetailByLeechdom(string inhosID,int currentMark,string inhosRebateID);
        DataSet GetMidAccountChargeDataByInHosID(string InHosID);
        /// <summary>
        /// Both DataSets are out parameters, so an implementation must assign each before returning
        /// normally, and the caller needs no prior instances. The same holds for dsCharge and
        /// dsLeechdom in GetLeaveHosChargeByInHosID.
        /// </summary>
        void GetTreeDs(out DataSet dsInHos, out DataSet dsOffice);
        void GetLeaveHosChargeByInHosID(string InHosID, int CurrentInHosMark, out DataSet dsCharge, out DataSet dsLeechdom);
        DataSet GetChargeDataByInHosID(string InHosID, int CurrentInHosMark);
        void postLeaveHosRefundInfo(string InHosID, int CurrentInHosMark, DataSet dsCharge, DataSet dsLeechdomRecord, string OperatorID);
        /// <summary>
        /// This overload differs from the earlier OutHosInvoiceDepose only by an IDataAccess
        /// argument, so the caller passes a data access object along with the DataSet.
        /// </summary>
        void OutHosInvoiceDepose(DataSet invoiceUseDetailData, IDataAccess data);
        DataSet QuaryLeaveHosChargeReportItemStatic(DateTime StartTime, DateTime EndTime);
        DataSet QuaryLeaveHosChargeSort(string inHosID);
        DataSet GetBalanceChargeByInHosIDandCurrentInHosMark(string InHosID, int CurrentInHosMark);
        /// <summary>
        /// This form drops the CurrentInHosMark argument of the overload above and takes only the
        /// InHosID.
        /// </summary>
        DataSet GetBalanceChargeByInHosIDandCurrentInHosMark(string InHosID);
        DataSet GetLeaveHosChargeByInHosIDandCurrentInHosMark(string InHosID, int CurrentInHosMark);
        DataSet GetLeaveHosPatientChargeDetail(string InHosID, int CurrentInHosMark);
        DataSet GetLeaveHosPatientChargeAccount(string InHosID, int CurrentInHosMark);
        DataSet PatientChargeRateAccount_Office(DateTime startTime, DateTime endTime);
        DataSet PatientChargeRateAccount_Person(DateTime startTime, DateTime endTime);
        DataSet PatientChargeRateAccount_Operator(DateTime startTime, DateTime endTime,string operatorid);
        DataSet FindChargeDetailByInvoiceID(string invoiceID);
        DataSet GetLOutOfHospitalReportData(string inhosid, int currentInHosMark, string rebateid);
    }
}
