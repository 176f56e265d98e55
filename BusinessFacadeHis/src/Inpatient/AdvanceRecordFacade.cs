/*
 * Forwards advance record requests to BusinessRules.His.Inpatient.AdvanceRecordRules. Every public
 * method creates a new rules object, passes its arguments through in order, and returns whatever
 * that object returns. Results come back as DataSets and strings, and several methods also hand
 * values back through ref parameters passed straight through, so the caller's own variables
 * receive what the rules object writes. The class derives from MarshalByRefObject and holds no
 * fields, so it keeps nothing between calls and needs no call order. Every failure is rethrown as
 * a LogonException that carries the original message and keeps the original exception as
 * InnerException.
 */
using System;
using System.Data;

namespace BusinessFacade.His.Inpatient
{
    /// <summary>
    /// 住院预交金
    /// </summary>
    public class AdvanceRecordFacade : System.MarshalByRefObject
    {
        /// <summary>
        /// 预交金保存接口
        /// </summary>
        /// <param name="entityData"></param>
        /// <returns></returns>
        public string insertEntity(DataSet entityData, bool IfForegift)
        {
            // The rules object is created inside the try, so a failure in its constructor is
            // wrapped the same way as a failure in the call itself.
            try
            {
                BusinessRules.His.Inpatient.AdvanceRecordRules advanceDaoBase =
                                            new BusinessRules.His.Inpatient.AdvanceRecordRules();
                // IfForegift is forwarded with the DataSet, and the string the rules object
                // returns goes back unchanged. Nothing here checks the DataSet before the insert.
                return advanceDaoBase.insertEntity(entityData, IfForegift);
            }
            catch (Exception ex)
            {
                // Any exception, even one that is already a LogonException, is wrapped again with
                // the same message, so the source is found through InnerException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public void updateEntity(DataSet entityData, string OperatorID)
        {
            try
            {
                BusinessRules.His.Inpatient.AdvanceRecordRules advanceDaoBase =
                                            new BusinessRules.His.Inpatient.AdvanceRecordRules();
                // OperatorID travels alongside the DataSet to the rules object's updateEntity. It
                // is not validated here, so a null or empty operator reaches the rules as given.
                advanceDaoBase.updateEntity(entityData, OperatorID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Inpatient.AdvanceRecordRules advanceDaoBase =
                                            new BusinessRules.His.Inpatient.AdvanceRecordRules();
                // Deletes by DataSet and returns nothing; only an exception signals failure.
                advanceDaoBase.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                BusinessRules.His.Inpatient.AdvanceRecordRules advanceDaoBase =
                                            new BusinessRules.His.Inpatient.AdvanceRecordRules();
                // Chosen when the argument's static type is not ArrayList. An ArrayList stored in
                // an object variable also lands here, not in the overload below.
                return advanceDaoBase.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.Inpatient.AdvanceRecordRules advanceDaoBase =
                                            new BusinessRules.His.Inpatient.AdvanceRecordRules();
                // Chosen for arguments typed as ArrayList. The list is passed as a single object,
                // with no check of its length or contents.
                return advanceDaoBase.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public DataSet FindByCustom(System.Collections.ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.Inpatient.AdvanceRecordRules advanceDaoBase =
                                            new BusinessRules.His.Inpatient.AdvanceRecordRules();
                // FindByCustom takes the same ArrayList type as FindByPrimaryKey but calls a
                // different rules method, so the method name at the call site decides which lookup
                // runs.
                return advanceDaoBase.FindByCustom(KeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public DataSet FindList(System.Collections.ArrayList KeyValue, string strOperator)
        {
            try
            {
                BusinessRules.His.Inpatient.AdvanceRecordRules advanceDaoBase =
                                            new BusinessRules.His.Inpatient.AdvanceRecordRules();
                // The list and strOperator are forwarded in order. FindListFilter below takes the
                // same inputs and differs only in the rules method it calls.
                return advanceDaoBase.FindList(KeyValue, strOperator);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public DataSet FindListFilter(System.Collections.ArrayList KeyValue, string strOperator)
        {
            try
            {
                BusinessRules.His.Inpatient.AdvanceRecordRules AdvanceRecord =
                                            new BusinessRules.His.Inpatient.AdvanceRecordRules();
                return AdvanceRecord.FindListFilter(KeyValue, strOperator);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public DataSet InvoiceDataSet(System.Collections.ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.Inpatient.AdvanceRecordRules advanceDaoBase =
                                            new BusinessRules.His.Inpatient.AdvanceRecordRules();
                // Returns the rules object's DataSet for the given list unchanged.
                return advanceDaoBase.InvoiceDataSet(KeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public string GetCurTemporaryInvoiceNo(string InvoiceType, string OperatorID, ref int RemainNumber)
        {
            try
            {
                BusinessRules.His.Inpatient.AdvanceRecordRules advanceDaoBase =
                                            new BusinessRules.His.Inpatient.AdvanceRecordRules();
                // RemainNumber is passed by ref, so the caller must assign it before the call and
                // reads the rules object's value from the same variable afterwards. Anything the
                // rules object writes to it before throwing also stays in an in-process caller's
                // variable.
                return advanceDaoBase.GetCurTemporaryInvoiceNo(InvoiceType, OperatorID,ref RemainNumber);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public string GetCurTemporaryInvoiceNo(string InvoiceType, string OperatorID)
        {
            try
            {
                BusinessRules.His.Inpatient.AdvanceRecordRules advanceDaoBase =
                                            new BusinessRules.His.Inpatient.AdvanceRecordRules();
                // This overload has no RemainNumber, so a caller that does not need that value
                // uses it and receives only the returned string.
                return advanceDaoBase.GetCurTemporaryInvoiceNo(InvoiceType, OperatorID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获得指定住院次数的住院病人的累计费用和已使用的押金总额
        /// </summary>
        /// <param name="InHosNo"></param>
        /// <param name="ChargeMoney"></param>
        /// <param name="ChequeMoney"></param>
        public void GetInvoiceMoney(string InHosNo, int CurrentInHosMark, ref double ChargeMoney, ref double ChequeMoney)
        {
            try
            {
                BusinessRules.His.Inpatient.AdvanceRecordRules advanceDaoBase =
                                            new BusinessRules.His.Inpatient.AdvanceRecordRules();
                // Returns void, so both results come back through ChargeMoney and ChequeMoney. For
                // example, with double c = 0, q = 0; GetInvoiceMoney(no, 1, ref c, ref q) leaves
                // the rules object's values in c and q. CurrentInHosMark is forwarded as given.
                advanceDaoBase.GetInvoiceMoney(InHosNo, CurrentInHosMark, ref ChargeMoney, ref ChequeMoney);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 指定住院病人收取的押金
        /// </summary>
        /// <param name="InHosID"></param>
        /// <returns></returns>
        public DataSet GetInHosPatientAdvance(string InHosID, int CurrentInHosMark)
        {
            try
            {
                BusinessRules.His.Inpatient.AdvanceRecordRules advanceDaoBase =
                                            new BusinessRules.His.Inpatient.AdvanceRecordRules();
                // InHosID and CurrentInHosMark go to GetInHosPatientAdvance. The Leave and Out
                // variants at the end of the class take the same two arguments but call other
                // rules methods.
                return advanceDaoBase.GetInHosPatientAdvance(InHosID, CurrentInHosMark);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取指定时间内预交金的预交使用及退还情况
        /// </summary>
        /// <param name="StarteTime"></param>
        /// <param name="EndTime"></param>
        /// <returns></returns>
        public DataSet FindAdvanceMoney(string StarteTime, string EndTime)
        {
            try
            {
                BusinessRules.His.Inpatient.AdvanceRecordRules advanceDaoBase =
                                            new BusinessRules.His.Inpatient.AdvanceRecordRules();
                // Start and end arrive as strings and are forwarded unparsed, unlike
                // FindInHosPatientAdvanceDaySum, which takes DateTime values.
                return advanceDaoBase.FindAdvanceMoney(StarteTime, EndTime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public string AdvanceInvoiceRePrint(string AdvanceID, string OperatorID)
        {
            try
            {
                BusinessRules.His.Inpatient.AdvanceRecordRules advanceDaoBase = new BusinessRules.His.Inpatient.AdvanceRecordRules();
                // AdvanceID and OperatorID are forwarded in order, and the string from the rules
                // object is returned unchanged.
                return advanceDaoBase.AdvanceInvoiceRePrint(AdvanceID, OperatorID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 住院预交金日结
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindInHosPatientAdvanceDaySum( DateTime startTime, DateTime endTime )
        {
            try
            {
                BusinessRules.His.Inpatient.AdvanceRecordRules advanceDaoBase = new BusinessRules.His.Inpatient.AdvanceRecordRules();
                // The DateTime bounds go through as given; the facade does not check that
                // startTime is earlier than endTime.
                return advanceDaoBase.FindInHosPatientAdvanceDaySum( startTime, endTime );
            }
            catch ( Exception ex )
            {
                throw new Sylatro.ExceptionManagement.LogonException( ex.Message, ex );
            }
        }

        public DataSet InsertAdvanceReport(string storedProc, System.Collections.ArrayList keys, System.Collections.Hashtable inParamList,
                                ref System.Collections.Hashtable outParamList, string operatorName)
        {
            try
            {
                BusinessRules.His.Inpatient.AdvanceRecordRules bllregisted = new BusinessRules.His.Inpatient.AdvanceRecordRules();
                // The stored procedure name, key list and input Hashtable are forwarded untouched.
                // outParamList is passed by ref, so the rules object may fill it or replace it
                // with another Hashtable, and the caller sees the change through its own variable.
                return bllregisted.InsertAdvanceReport(storedProc, keys, inParamList,ref outParamList, operatorName);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 指定住院病人收取的押金
        /// </summary>
        /// <param name="InHosID"></param>
        /// <returns></returns>
        public DataSet GetLeaveHosPatientAdvance(string InHosID, int CurrentInHosMark)
        {
            try
            {
                BusinessRules.His.Inpatient.AdvanceRecordRules advanceDaoBase =
                                            new BusinessRules.His.Inpatient.AdvanceRecordRules();
                // Same parameters as GetInHosPatientAdvance, routed to the rules object's
                // GetLeaveHosPatientAdvance.
                return advanceDaoBase.GetLeaveHosPatientAdvance(InHosID, CurrentInHosMark);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 指定住院病人收取的押金
        /// </summary>
        /// <param name="InHosID"></param>
        /// <returns></returns>
        public DataSet GetOutHosPatientAdvance(string InHosID, int CurrentInHosMark)
        {
            try
            {
                BusinessRules.His.Inpatient.AdvanceRecordRules advanceDaoBase =
                                            new BusinessRules.His.Inpatient.AdvanceRecordRules();
                // A third variant with the same inputs, calling GetOutHosPatientAdvance. The
                // method name the caller uses is the only thing that decides which variant runs.
                return advanceDaoBase.GetOutHosPatientAdvance(InHosID, CurrentInHosMark);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
