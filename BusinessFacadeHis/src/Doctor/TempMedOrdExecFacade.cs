/*
 * Hands TempMedOrdExecRules operations to callers. Each public method creates a new rules object,
 * passes its arguments through unchanged and returns whatever the rules return. The class derives
 * from MarshalByRefObject, so a caller in another application domain can hold a proxy, and every
 * call then runs in the domain where the object was created. No fields are kept, so calls share no
 * state and the facade imposes no call order. Any failure, of any type, reaches the caller as a
 * LogonException that carries the original message and has the original exception as
 * InnerException.
 */
using System;
using System.Collections;
using System.Data;

using Sylatro.ExceptionManagement;

using EntityData.His.Doctor;

using EntityData.His.Inpatient;

namespace BusinessFacade.His.Doctor
{
	/// <summary>
	/// Has no fields, so one instance can serve any number of calls, and each method behaves the
	/// same whatever was called before it.
	/// </summary>
	public class TempMedOrdExecFacade :MarshalByRefObject
	{
        public TempMedOrdExecFacade()
        {
		}

        #region "Insert"
        /// <summary>
        /// Passes the execution rows, the attached order rows, the execution date and the operator
        /// and office IDs to the rules, and returns the DataSet they build. The two record
        /// parameters are ref, so any object the rules assign to them replaces the caller's
        /// variable. An assignment made before a failure is already visible to the caller even
        /// though the call then throws.
        /// </summary>
        public DataSet insertEntity(DataSet entityData, DataSet AttMedOrdData, DateTime ExecuteDate, String OperatorID, String OperatorOfficeID, ref InHosRecordData inHosRecoed, ref InHosChargeDetailData inHosChargeDetail)
        {
            try
            {
                // A new rules instance per call, so nothing held by an earlier call's rules object
                // carries over.
                BusinessRules.His.Doctor.TempMedOrdExecRules rTempMedOrdExec = new BusinessRules.His.Doctor.TempMedOrdExecRules();
                return rTempMedOrdExec.insertEntity(entityData, AttMedOrdData, ExecuteDate, OperatorID, OperatorOfficeID, ref inHosRecoed, ref inHosChargeDetail);                
            }
            catch (Exception ex)
            {
                // The catch takes every exception type, including a LogonException raised lower
                // down, which is therefore wrapped one level deeper. The original keeps its own
                // stack trace as InnerException, while the new exception's trace starts in this
                // method.
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        #endregion


        #region "Update"
        /// <summary>
        /// Returns nothing, so the caller can tell success only by the absence of a LogonException.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Doctor.TempMedOrdExecRules rTempMedOrdExec = new BusinessRules.His.Doctor.TempMedOrdExecRules();
                rTempMedOrdExec.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        #endregion


        #region "Delete"
        /// <summary>
        /// Like the update, this forwards the whole DataSet and reports failure only by throwing.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Doctor.TempMedOrdExecRules rTempMedOrdExec = new BusinessRules.His.Doctor.TempMedOrdExecRules();
                rTempMedOrdExec.deleteEntity(entityData);				
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        #endregion


        #region "GetByPrimaryKey"
        /// <summary>
        /// This overload is chosen for any key whose compile-time type is not ArrayList. An
        /// ArrayList held in an object variable lands here too, not in the ArrayList overload
        /// below.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                BusinessRules.His.Doctor.TempMedOrdExecRules rTempMedOrdExec = new BusinessRules.His.Doctor.TempMedOrdExecRules();
                return rTempMedOrdExec.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }

        /// <summary>
        /// The list of key values is forwarded as one argument; the facade does not unpack or check
        /// it.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.Doctor.TempMedOrdExecRules rTempMedOrdExec = new BusinessRules.His.Doctor.TempMedOrdExecRules();
                return rTempMedOrdExec.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        #endregion


        #region "GetDataSet"
        /// <summary>
        /// The office flag, the office ID and the integer isCharge filter are forwarded as given;
        /// the facade assigns no meaning to particular isCharge values.
        /// </summary>
        public DataSet FindByExecOfficeID(Boolean IsInHosOffice, string execOfficeID, int isCharge)
        {
            try
            {
                BusinessRules.His.Doctor.TempMedOrdExecRules rTempMedOrdExec = new BusinessRules.His.Doctor.TempMedOrdExecRules();
                return rTempMedOrdExec.FindByExecOfficeID(IsInHosOffice, execOfficeID, isCharge);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }

        /// <summary>
        /// The inpatient ID and mark pair is passed through without validation, so an empty or
        /// unknown ID reaches the rules as is.
        /// </summary>
        public DataSet GetNotIschargeData(string inhosID, int currentMark)
        {
            try
            {
                BusinessRules.His.Doctor.TempMedOrdExecRules rTempMedOrdExec = new BusinessRules.His.Doctor.TempMedOrdExecRules();
                return rTempMedOrdExec.GetNotIschargeData(inhosID,currentMark);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }

        /// <summary>
        /// All four filters go to the rules unchanged, including billOfOfficeID, which may be null
        /// or empty as far as this method is concerned.
        /// </summary>
        public DataSet FindAll(string inhosID, int currentInhosMark, int parentNO,string billOfOfficeID)
        {
            try
            {
                BusinessRules.His.Doctor.TempMedOrdExecRules rTempMedOrdExec = new BusinessRules.His.Doctor.TempMedOrdExecRules();
                return rTempMedOrdExec.FindAll(inhosID, currentInhosMark, parentNO,billOfOfficeID);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }

#endregion
        /// <summary>
        /// Returns nothing, so a charge failure is seen only as a LogonException raised from this
        /// call.
        /// </summary>
        public void MedOrdOfficeCharge(DataSet entityData, string OperatorID)
        {
            try
            {
                BusinessRules.His.Doctor.TempMedOrdExecRules rTempMedOrdExec = new BusinessRules.His.Doctor.TempMedOrdExecRules();
                rTempMedOrdExec.MedOrdOfficeCharge(entityData, OperatorID);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        /// <summary>
        /// The four-argument overload identifies a row by inpatient ID, mark, parentNO and childNO.
        /// The one-argument overload below takes only the inpatient ID, and the argument count
        /// alone decides which one runs.
        /// </summary>
        public DataSet FindExecInfoForInvalid(string inhosID, int currentMark, int parentNO, int childNO)
        {
            try
            {
                BusinessRules.His.Doctor.TempMedOrdExecRules rTempMedOrdExec = new BusinessRules.His.Doctor.TempMedOrdExecRules();
                return rTempMedOrdExec.FindExecInfoForInvalid(inhosID, currentMark, parentNO, childNO);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        /// <summary>
        /// Takes the same four identifying values as FindExecInfoForInvalid and forwards them in
        /// the same order.
        /// </summary>
        public DataSet QueryExecDetailCharge(string inhosID, int currentMark, int parentNO, int childNO)
        {
            try
            {
                BusinessRules.His.Doctor.TempMedOrdExecRules rTempMedOrdExec = new BusinessRules.His.Doctor.TempMedOrdExecRules();
                return rTempMedOrdExec.QueryExecDetailCharge(inhosID, currentMark, parentNO, childNO);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        /// <summary>
        /// With just an inpatient ID, any narrowing to a particular parent or child row is left to
        /// the rules.
        /// </summary>
        public DataSet FindExecInfoForInvalid(string inhosID)
        {
            try
            {
                BusinessRules.His.Doctor.TempMedOrdExecRules rTempMedOrdExec = new BusinessRules.His.Doctor.TempMedOrdExecRules();
                return rTempMedOrdExec.FindExecInfoForInvalid(inhosID);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
       /// <summary>
       /// The whole DataSet is forwarded, and failures surface as LogonException like every other
       /// method here.
       /// </summary>
       public void UpdateTakeOperator(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Doctor.TempMedOrdExecRules rMedOrdExecDetailrules = new BusinessRules.His.Doctor.TempMedOrdExecRules();
                rMedOrdExecDetailrules.UpdateTakeOperator(entityData);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }

        }
       /// <summary>
       /// 没有计费的住院执行单明细
       /// </summary>
       public DataSet QuaryNotChargeByInHosID(string InHosID)
       {
           // The inpatient ID is the only filter and is passed straight to the rules.
           try
           {
               BusinessRules.His.Doctor.TempMedOrdExecRules rMedOrdExecDetailrules = new BusinessRules.His.Doctor.TempMedOrdExecRules();
               return rMedOrdExecDetailrules.QuaryNotChargeByInHosID(InHosID);
           }
           catch (Exception ex)
           {
               LogonException ex2 = new LogonException(ex.Message, ex);
               throw ex2;
           }
       }
        /// <summary>
        /// 经确认的住院执行单明细
        /// </summary>
       public DataSet FindByExecOfficeIsSure(string OfficeId, DateTime  execDate,string patientState)
       {
           // Office ID, execution date and patient state are forwarded unchanged; the date is not
           // truncated to a day here.
           try
           {
               BusinessRules.His.Doctor.TempMedOrdExecRules rMedOrdExecDetailrules = new BusinessRules.His.Doctor.TempMedOrdExecRules();
               return rMedOrdExecDetailrules.FindByExecOfficeIsSure(OfficeId,execDate,patientState);
           }
           catch (Exception ex)
           {
               LogonException ex2 = new LogonException(ex.Message, ex);
               throw ex2;
           }
       }
        /// <summary>
        /// Returns the rules' integer result as is; this facade does not check it, so a zero comes
        /// back to the caller without an exception.
        /// </summary>
        public int UpdateIsCharge(string inHosID, int currentInHosMark, int parentNo, int childNo, string patientState)
        {
            try
            {
                BusinessRules.His.Doctor.TempMedOrdExecRules rMedOrdExecDetailrules = new BusinessRules.His.Doctor.TempMedOrdExecRules();
                return rMedOrdExecDetailrules.UpdateIsCharge(inHosID, currentInHosMark, parentNo, childNo,patientState);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        /// <summary>
        /// operatorDate is taken from the caller and forwarded; the facade does not replace it with
        /// the current time.
        /// </summary>
        public int UpdateSureOperatorAndDate(string operatorID, DateTime operatorDate, string inHosID, int currentInHosMark, int parentNo, int childNo, string patientState)
        {
            try
            {
                BusinessRules.His.Doctor.TempMedOrdExecRules rMedOrdExecDetailrules = new BusinessRules.His.Doctor.TempMedOrdExecRules();
                return rMedOrdExecDetailrules.UpdateSureOperatorAndDate(operatorID, operatorDate, inHosID, currentInHosMark, parentNo, childNo,patientState);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        /// <summary>
        /// 修改执行确认人
        /// </summary>
        public void UpdateTrueOperator(DataSet entityData)
        {
            // Forwards the DataSet and returns nothing, so success is known only by the absence of
            // an exception.
            try
            {
                BusinessRules.His.Doctor.TempMedOrdExecRules rMedOrdExecDetailrules = new BusinessRules.His.Doctor.TempMedOrdExecRules();
                rMedOrdExecDetailrules.UpdateTrueOperator(entityData);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }


      
	}
}
