/*
 * Exposes check requisition and check report operations as a remotable facade over
 * ECheckRequisitionReportRules, covering inserts, updates, audits, print marking, file path
 * updates, scheduling and many lookups. Each method creates a new rules object, forwards its
 * arguments unchanged and returns that call's result, so the facade keeps no state and imposes no
 * call order. Several operations have overloads that differ in parameter count, such as a check
 * flag with or without an inpatient id, and each overload maps to the rules method with the same
 * signature. Exceptions raised on any path come back to the caller as LogonException, with the
 * original message and inner exception kept.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// Summary description for ECheckRequisitionReportFacade.
    /// </summary>
    public class ECheckRequisitionReportFacade : MarshalByRefObject
    {
        // Methods
        public ECheckRequisitionReportFacade()
        {
        }

        /// <summary>
        /// billid is filled by the rules call and handed back through the out parameter. If that
        /// call throws, the caller gets the LogonException instead of a usable billid.
        /// </summary>
        public void insertEntity(DataSet entityData, out string billid)
        {
            try
            {
                // Unlike the other facades, this class uses the short name from the using
                // directive. It is still a new instance per call.
                ECheckRequisitionReportRules rules1 = new ECheckRequisitionReportRules();
                rules1.insertEntity(entityData, out billid);
            }
            catch (Exception exception1)
            {
                // The wrap happens after the out parameter may or may not have been set. Callers
                // should not read billid when this throws.
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// Update is a direct pass-through, with no checks on the DataSet before delegating.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                ECheckRequisitionReportRules rules1 = new ECheckRequisitionReportRules();
                rules1.updateEntity(entityData);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// Delete follows the same pattern. The rows affected are decided by the rules layer.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                ECheckRequisitionReportRules rules1 = new ECheckRequisitionReportRules();
                rules1.deleteEntity(entityData);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// An argument typed object binds here. An argument statically typed as ArrayList binds to
        /// the next overload.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                ECheckRequisitionReportRules rules1 = new ECheckRequisitionReportRules();
                return rules1.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// The list is forwarded unchanged. Its layout must match what the rules layer expects.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                ECheckRequisitionReportRules rules1 = new ECheckRequisitionReportRules();
                return rules1.FindByPrimaryKey(KeyValue);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }


        /// <summary>
        /// Both arguments are strings, so billID must come before checkType. Swapping them still
        /// compiles.
        /// </summary>
        public DataSet FindCheckRequisitionReport(string billID, string checkType)
        {
            try
            {
                ECheckRequisitionReportRules rules1 = new ECheckRequisitionReportRules();
                return rules1.FindCheckRequisitionReport(billID, checkType);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// Same parameters as FindCheckRequisitionReport, but it calls a different rules method, so
        /// the two variants can return different data for the same bill and check type.
        /// </summary>
        public DataSet FindCheckRequisitionReport_1(string billID, string checkType)
        {
            try
            {
                ECheckRequisitionReportRules rules1 = new ECheckRequisitionReportRules();
                return rules1.FindCheckRequisitionReport_1(billID, checkType);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// A single-argument overload that omits checkType, mapped to the one-argument rules
        /// method.
        /// </summary>
        public DataSet FindCheckRequisitionReport(string billID)
        {
            try
            {
                ECheckRequisitionReportRules rules1 = new ECheckRequisitionReportRules();
                return rules1.FindCheckRequisitionReport(billID);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// checkFlag is passed through as an int with no range check here. Its valid values are
        /// defined by the rules layer.
        /// </summary>
        public DataSet FindCheckRequisition(int checkFlag)
        {
            try
            {
                ECheckRequisitionReportRules rules1 = new ECheckRequisitionReportRules();
                return rules1.FindCheckRequisition(checkFlag);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// Adds an inpatient id to the flag. This overload is chosen whenever a second string
        /// argument is given.
        /// </summary>
        public DataSet FindCheckRequisition(int checkFlag, string inhosid)
        {
            try
            {
                ECheckRequisitionReportRules rules1 = new ECheckRequisitionReportRules();
                return rules1.FindCheckRequisition(checkFlag, inhosid);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// Takes the same parameters, in the same order, as FindCheckRequisition(int, string), but
        /// targets reports rather than requisitions.
        /// </summary>
        public DataSet FindCheckReport(int checkFlag, string inhosid)
        {
            try
            {
                ECheckRequisitionReportRules rules1 = new ECheckRequisitionReportRules();
                return rules1.FindCheckReport(checkFlag, inhosid);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// The flag-only overload of FindCheckReport, with no inpatient filter passed.
        /// </summary>
        public DataSet FindCheckReport(int checkFlag)
        {
            try
            {
                ECheckRequisitionReportRules rules1 = new ECheckRequisitionReportRules();
                return rules1.FindCheckReport(checkFlag);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// A write operation like updateEntity, delegated to a separate rules method. What auditing
        /// changes is decided in ECheckRequisitionReportRules.
        /// </summary>
        public void AuditEntity(DataSet entityData)
        {
            try
            {
                ECheckRequisitionReportRules rules1 = new ECheckRequisitionReportRules();
                rules1.AuditEntity(entityData);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// The office id is forwarded as a string. No lookup or check happens in the facade.
        /// </summary>
        public DataSet FindCheckView(string inhosOfficeID)
        {
            try
            {
                ECheckRequisitionReportRules rules1 = new ECheckRequisitionReportRules();
                return rules1.FindCheckView(inhosOfficeID);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// Takes only an inpatient id. The rows are built by a dedicated rules method separate from
        /// FindCheckReport.
        /// </summary>
        public DataSet FindCheckReportForERP(string inHosid)
        {
            try
            {
                ECheckRequisitionReportRules rules1 = new ECheckRequisitionReportRules();
                return rules1.FindCheckReportForERP(inHosid);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// The start and end times arrive as strings and are not parsed here. Their format and the
        /// meaning of mark are set by the rules layer.
        /// </summary>
        public DataSet BookingPlan(string starttime, string endtime, string mark, string execofficeid)
        {
            try
            {
                ECheckRequisitionReportRules rules1 = new ECheckRequisitionReportRules();
                return rules1.BookingPlan(starttime, endtime, mark, execofficeid);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// Returns nothing, so a caller learns of failure only through the LogonException. schtime
        /// is passed on as a string.
        /// </summary>
        public void updateChecktype(string billid, string checktype, string schtime)
        {
            try
            {
                ECheckRequisitionReportRules rules1 = new ECheckRequisitionReportRules();
                rules1.updateChecktype(billid, checktype, schtime);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }
        /// <summary>
        /// Argument order is parent number, child number, inpatient id, then the int mark. The
        /// three strings can be swapped without a compile error.
        /// </summary>
        public void DeleteCheckInfo(string parentNo, string childNo, string inhosid, int currentinhosmark)
        {
            try
            {
                ECheckRequisitionReportRules rules1 = new ECheckRequisitionReportRules();
                rules1.DeleteCheckInfo(parentNo, childNo, inhosid, currentinhosmark);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// The print argument is a string, not a bool. Its accepted values come from the rules
        /// layer.
        /// </summary>
        public DataSet FindCheckRequisitionPrint(int checkFlag, string officeid, string print)
        {
            try
            {
                ECheckRequisitionReportRules rules1 = new ECheckRequisitionReportRules();
                return rules1.FindCheckRequisitionPrint(checkFlag, officeid, print);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// The int from the rules layer is returned unchanged, so the caller can read it to see the
        /// outcome of the update.
        /// </summary>
        public int UpdateCheckRequisitionPrint(string billID, string checkType, string print)
        {
            try
            {
                ECheckRequisitionReportRules rules1 = new ECheckRequisitionReportRules();
                return rules1.UpdateCheckRequisitionPrint(billID, checkType, print);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// Here billID is the last argument, unlike most methods in this class where it comes
        /// first, so calls must keep filename, filepath, billID in that order.
        /// </summary>
        public int UpdateFileNameAndFilePathByBillID(string filename, string filepath, string billID)
        {
            try
            {
                ECheckRequisitionReportRules rules1 = new ECheckRequisitionReportRules();
                return rules1.UpdateFileNameAndFilePathByBillID(filename, filepath, billID);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// A report lookup by inpatient id, separate from FindCheckReportForERP and
        /// FindCheckReport.
        /// </summary>
        public DataSet FindCheckViewReport(string inhosid)
        {
            try
            {
                ECheckRequisitionReportRules rules1 = new ECheckRequisitionReportRules();
                return rules1.FindCheckViewReport(inhosid);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// The item id is forwarded verbatim to the rules lookup.
        /// </summary>
        public DataSet FindCheckitem(string ITEMID)
        {
            try
            {
                ECheckRequisitionReportRules rules1 = new ECheckRequisitionReportRules();
                return rules1.FindCheckitem(ITEMID);
            }
            catch (Exception exception1)
            {
                // Final wrapper. Like the rest of the class, it turns every failure into
                // LogonException.
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }
    }
}
