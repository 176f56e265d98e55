/*
 * Exposes patient-information reads and writes as a remotable object. Each public method builds a
 * new PatientInfoRules, forwards its arguments unchanged and hands back the rules' DataSet or
 * string, or nothing for the updates. Because the class holds no fields, calls share no state and
 * need no particular order. Most failures are rethrown as a LogonException wrapping the original.
 * Several methods instead throw a plain Exception, so a caller catching only LogonException will
 * not see those. QueryCardBalance is the only method that alters a result before returning it.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// Derives from MarshalByRefObject, so a caller reaching it through .NET remoting or across
    /// application domains holds a proxy, and each method runs where the instance lives.
    /// </summary>
    public class PatientInfoFacade : MarshalByRefObject
    {
        /// <summary>
        /// The facade does not look inside the DataSet's tables or rows, so which rows are inserted
        /// is entirely up to the rules. The same holds for updateEntity and deleteEntity.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Common.PatientInfoRules rule = new BusinessRules.His.Common.PatientInfoRules();
                rule.insertEntity(entityData);
            }
            catch (Exception e)
            {
                // As in the other catch blocks, a LogonException thrown by the rules is itself
                // caught here and wrapped again, ending up as the InnerException of the new one.
                throw new LogonException(e.Message, e);
            }
        }

        public void updateEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Common.PatientInfoRules rule = new BusinessRules.His.Common.PatientInfoRules();
                rule.updateEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public void deleteEntity(DataSet entityData)
        {

            try
            {
                BusinessRules.His.Common.PatientInfoRules rule = new BusinessRules.His.Common.PatientInfoRules();
                rule.deleteEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// The key is typed object, so any value passes compile-time checks here. A key of the
        /// wrong kind only fails once the rules use it, and then surfaces as a LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                BusinessRules.His.Common.PatientInfoRules rule = new BusinessRules.His.Common.PatientInfoRules();
                return rule.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Overload choice matters here. A call with a string-typed argument, or a bare null, binds
        /// to the string FindByCardID further down, because string is more specific than object.
        /// Only an argument whose static type is not string reaches this one.
        /// </summary>
        public DataSet FindByCardID(object strKeyValue)
        {
            try
            {
                BusinessRules.His.Common.PatientInfoRules rule = new BusinessRules.His.Common.PatientInfoRules();
                return rule.FindByCardID(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Condition is forwarded verbatim, so its text must already be in the form the rules
        /// expect.
        /// </summary>
        public DataSet FindPatientinfoByCondition(string Condition)
        {
            try
            {
                BusinessRules.His.Common.PatientInfoRules rule = new BusinessRules.His.Common.PatientInfoRules();
                return rule.FindPatientinfoByCondition(Condition);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindByIdentity(string Identity)
        {
            try
            {
                BusinessRules.His.Common.PatientInfoRules rule = new BusinessRules.His.Common.PatientInfoRules();
                return rule.FindByIdentity(Identity);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindAll()
        {
            try
            {
                BusinessRules.His.Common.PatientInfoRules rule = new BusinessRules.His.Common.PatientInfoRules();
                return rule.FindAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet GetPatientInfo(string DiagnoseID)
        {
            try
            {
                BusinessRules.His.Common.PatientInfoRules rule = new BusinessRules.His.Common.PatientInfoRules();
                return rule.GetPatientInfo(DiagnoseID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// All three parameters are object and are forwarded in the same order. Swapping any two at
        /// a call site still compiles, and the mistake would only show in the rules' result.
        /// </summary>
        public DataSet FindByPatientname(object strPatientname, object strSex, object strCsny)
        {
            try
            {
                BusinessRules.His.Common.PatientInfoRules rule = new BusinessRules.His.Common.PatientInfoRules();
                return rule.FindByPatientname(strPatientname, strSex, strCsny);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindPateintByRegisterOfficeID(string officeID)
        {
            try
            {
                BusinessRules.His.Common.PatientInfoRules rule = new BusinessRules.His.Common.PatientInfoRules();
                return rule.FindPateintByRegisterOfficeID(officeID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindPateintByOfficeID(string officeID)
        {
            try
            {
                BusinessRules.His.Common.PatientInfoRules rule = new BusinessRules.His.Common.PatientInfoRules();
                return rule.FindPateintByOfficeID(officeID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// This is one of three QueryInHosPateintInfo overloads (no arguments, inHosID, and
        /// officeid with inHosID). Each calls the matching rules overload.
        /// </summary>
        public DataSet QueryInHosPateintInfo()
        {
            try
            {
                BusinessRules.His.Common.PatientInfoRules rule = new BusinessRules.His.Common.PatientInfoRules();
                return rule.QueryInHosPateintInfo();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// The two times are forwarded as given. Nothing here checks that startTime precedes
        /// EndTime, so a reversed range reaches the rules unchanged.
        /// </summary>
        public DataSet QueryLeavePateintInfo(DateTime startTime, DateTime EndTime)
        {
            try
            {
                BusinessRules.His.Common.PatientInfoRules rule = new BusinessRules.His.Common.PatientInfoRules();
                return rule.QueryLeavePateintInfo(startTime,EndTime);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet QueryClinicPateintInfo()
        {
            try
            {
                BusinessRules.His.Common.PatientInfoRules rule= new BusinessRules.His.Common.PatientInfoRules();
                return rule.QueryClinicPateintInfo();
            }
            catch( Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// The lookups from here on follow the same shape: one string key in, the rules' DataSet
        /// out, with no checks on the key in the facade.
        /// </summary>
        public DataSet FindPateintByRegisterID(string RegisterID)
        {
            try
            {
                BusinessRules.His.Common.PatientInfoRules rule= new BusinessRules.His.Common.PatientInfoRules();
                return rule.FindPateintByRegisterID(RegisterID);
            }
            catch( Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindPateintByDiagnoseID(string diagnoseid)
        {
            try
            {
                BusinessRules.His.Common.PatientInfoRules rule= new BusinessRules.His.Common.PatientInfoRules();
                return rule.FindPateintByDiagnoseID(diagnoseid);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindPateintInfoByInHosID(string InHosID)
        {
            try
            {
                BusinessRules.His.Common.PatientInfoRules rule= new BusinessRules.His.Common.PatientInfoRules();
                return rule.FindPateintInfoByInHosID(InHosID);
            }
            catch( Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindLeavePateintInfoByInHosID(string InHosID)
        {
            try
            {
                BusinessRules.His.Common.PatientInfoRules rule= new BusinessRules.His.Common.PatientInfoRules();
                return rule.FindLeavePateintInfoByInHosID(InHosID);
            }
            catch( Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindPatientInfoByRegisterId(string registerId)
        {
            try
            {
                BusinessRules.His.Common.PatientInfoRules rule = new BusinessRules.His.Common.PatientInfoRules();
                return rule.FindPatientInfoByRegisterId(registerId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindPatientInfoByCoordinatorid(string coordinatorid)
        {
            try
            {
                BusinessRules.His.Common.PatientInfoRules rule = new BusinessRules.His.Common.PatientInfoRules();
                return rule.FindPatientInfoByCoordinatorid(coordinatorid);
            }
            catch (Exception e)
            {
                // Unlike most methods here, this rethrows a plain Exception rather than a
                // LogonException. The original is still attached as the inner exception, but a
                // handler for LogonException alone will not catch it.
                throw new Exception(e.Message, e);
            }
        }

        public DataSet FindPatientInfoByDiagnoseid(string Diagnoseid)
        {
            try
            {
                BusinessRules.His.Common.PatientInfoRules rule = new BusinessRules.His.Common.PatientInfoRules();
                return rule.FindPatientInfoByDiagnoseid(Diagnoseid);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Both arguments are strings, in the order Diagnoseid then cardID. A swapped call
        /// compiles, so the order must be kept by hand.
        /// </summary>
        public void updateCardID(string Diagnoseid, string cardID)
        {
            try
            {
                BusinessRules.His.Common.PatientInfoRules rule = new BusinessRules.His.Common.PatientInfoRules();
                 rule.updateCardID(Diagnoseid, cardID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// A plain string argument, or a null literal, lands here rather than on the object
        /// overload, because string is the more specific parameter type.
        /// </summary>
        public DataSet FindByCardID(string CardID)
        {
            try
            {
                BusinessRules.His.Common.PatientInfoRules rule = new BusinessRules.His.Common.PatientInfoRules();
                return rule.FindByCardID(CardID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Takes officeid first and inHosID second. Both are strings, so the two-argument and
        /// one-argument forms are told apart only by argument count.
        /// </summary>
        public DataSet QueryInHosPateintInfo(string officeid, string inHosID)
        {
            try
            {
                BusinessRules.His.Common.PatientInfoRules rule = new BusinessRules.His.Common.PatientInfoRules();
                return rule.QueryInHosPateintInfo(officeid, inHosID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet QueryInHosPateintInfo(string inHosID)
        {
            try
            {
                BusinessRules.His.Common.PatientInfoRules rule = new BusinessRules.His.Common.PatientInfoRules();
                return rule.QueryInHosPateintInfo(inHosID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Takes a single DataTable rather than a DataSet and passes it unchanged to the rules.
        /// </summary>
        public void UpdatePatientInfo(DataTable datatable)
        {
            try
            {
                BusinessRules.His.Common.PatientInfoRules rule = new BusinessRules.His.Common.PatientInfoRules();
                rule.UpdatePatientInfo(datatable);
            }
            catch (Exception e)
            {
                // Builds a new Exception from the message alone, so the original exception's type
                // and stack trace are not carried to the caller.
                throw new Exception(e.Message);
            }
        }

        public DataSet FindPatientInfo(string patientName)
        {
            try
            {
                BusinessRules.His.Common.PatientInfoRules rule = new BusinessRules.His.Common.PatientInfoRules();
                return rule.FindPatientInfo(patientName);
            }
             catch( Exception e)
            {
                    // Rethrows a plain Exception with the original attached, as do
                    // GetMaxDiagnoseID, FindPatientSickType and FindCardPatientinfoByCondition
                    // below.
                    throw new Exception(e.Message, e);
            }
        }

        public string GetMaxDiagnoseID()
        {
             try
            {
                BusinessRules.His.Common.PatientInfoRules rule= new BusinessRules.His.Common.PatientInfoRules();
                // The string from the rules is returned as is. The facade does not parse it or
                // produce a next ID from it.
                return rule.GetMaxDiagnoseID();
            }
             catch (Exception e)
             {
                 throw new Exception(e.Message, e);
             }
        }

        public DataSet FindPatientSickType(string diagnoseidC)
        {
            try
            {
                BusinessRules.His.Common.PatientInfoRules rule = new BusinessRules.His.Common.PatientInfoRules();
                return rule.FindPatientSickType(diagnoseidC);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        
        }

        public DataSet FindCardPatientinfoByCondition(string Condition)
        {
            try
            {
                BusinessRules.His.Common.PatientInfoRules rule = new BusinessRules.His.Common.PatientInfoRules();
                return rule.FindCardPatientinfoByCondition(Condition);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message,e);
            }
        }

        /// <summary>
        /// The date range and UseConfine go to the rules together. As with the other ranges,
        /// nothing here checks that startTime precedes endTime.
        /// </summary>
        public DataSet FindPatientInfoAll(DateTime startTime, DateTime endTime, string UseConfine)
        {
            try
            {
                 BusinessRules.His.Common.PatientInfoRules rule = new BusinessRules.His.Common.PatientInfoRules();
                 return rule.FindPatientInfoAll(startTime, endTime, UseConfine);
             }
                 catch (Exception e)
                 {
                     throw new LogonException(e.Message, e);
                 }
        }

        public void UpdateWorkUnitByDiagnoseID(string DiagnoseID, string WorkUnit)
        {
            try
            {
                BusinessRules.His.Common.PatientInfoRules rule = new BusinessRules.His.Common.PatientInfoRules();
                // Returns nothing, so a caller learns of failure only through the thrown
                // LogonException.
                rule.UpdateWorkUnitByDiagnoseID(DiagnoseID, WorkUnit);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet QueryInHosPateintInfoByNoExec(string officeid, string inHosID)
        {
            try
            {
                BusinessRules.His.Common.PatientInfoRules rule = new BusinessRules.His.Common.PatientInfoRules();
                // Takes the same officeid and inHosID pair as the two-argument
                // QueryInHosPateintInfo, but calls a separate rules method.
                return rule.QueryInHosPateintInfoByNoExec(officeid, inHosID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet QueryCardBalance(DateTime startTime, DateTime endTime)
        {
            try
            {
                BusinessRules.His.Common.PatientInfoRules rule = new BusinessRules.His.Common.PatientInfoRules();
                DataSet ds= rule.QueryCardBalance(startTime, endTime);
                // Makes the DataSet serialize in binary rather than the default XML form when it
                // is marshalled back to a remote caller. If the rules returned null, this line
                // throws a NullReferenceException, which the catch turns into a LogonException.
                ds.RemotingFormat = SerializationFormat.Binary;
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据姓名查询住院病人的诊断信息
        /// </summary>
        /// <param name="patientName">姓名</param>
        /// <param name="DIAGNOSEID">查询类型=“1”病人;"2"体检义诊</param>
        /// <returns></returns>
        public DataSet FindPatientInfoNameOrid(string patientName, string DIAGNOSEID)
        {
            try
            {
                BusinessRules.His.Common.PatientInfoRules rule = new BusinessRules.His.Common.PatientInfoRules();
                // The result is returned with whatever RemotingFormat the rules gave it. Unlike
                // QueryCardBalance, no format is set here.
                DataSet ds = rule.FindPatientInfoNameOrid(patientName, DIAGNOSEID);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }
}
