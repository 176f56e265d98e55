/*
 * Exposes registration operations as a remotable object. Each public method builds a fresh
 * RegisterInfoRules, passes its arguments through unchanged and returns whatever the rules call
 * returns, so no rules state survives from one call to the next. Failures are rethrown in three
 * ways: a LogonException that keeps the original as its inner exception, a LogonException with the
 * message alone, or a plain Exception, with or without the inner exception. Four insert methods
 * first fetch the "Register" logger into the shared logService field and write an info entry
 * before the rules call runs: the two-DataSet insertEntity, insertEntityZero and both
 * insertSpecialEntity overloads.
 */
using System;
using System.Data;
using BusinessRules.His.Register;
using Sylatro.ExceptionManagement;
using Sylatro.LoggingService;

namespace BusinessFacade.His.Register
{
    /// <summary>
    /// 挂号表数据接口。
    /// </summary>
    public class RegisterInfoFacade : MarshalByRefObject
    {
        /// <summary>
        /// Holds the logger most recently fetched by one of the four logging insert methods. Each
        /// of those calls reassigns it, and no other method reads it, so the other methods never
        /// depend on its value.
        /// </summary>
        LogService logService;
        /// <summary>
        /// Needs no setup, because each logging call fetches its own logger. A newly built facade
        /// can serve any method at once.
        /// </summary>
        public RegisterInfoFacade() { }

        #region 新增记录
        /// <summary>
        /// 新增挂号表记录
        /// </summary>
        /// <param 门诊发票实体="insertData"></param>
        /// <returns></returns>
        public DataSet insertEntity(DataSet P_entityData, DataSet C_entityData)
        {
            // The two DataSets go to the rules layer as a pair. The facade neither reads nor
            // validates them, so null or empty sets reach the rules unchanged.
            try
            {
                // Createinstance runs on every call and overwrites the field instead of reusing an
                // earlier logger. The entry is written before the rules call runs.
                logService = LogService.Createinstance("Register");
                // The IsInfoEnabled guard skips the write when info-level output is off for the
                // Register logger.
                if (logService.IsInfoEnabled)
                    logService.Info("挂号信息保存成功！");

                // A new rules object for each call means nothing carries over from earlier inserts
                // made through this facade.
                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.insertEntity(P_entityData, C_entityData);
            }
            catch (Exception ex)
            {
                // Any failure in the try block, including one raised while fetching the logger,
                // arrives as a LogonException with the original kept as InnerException. Callers
                // must inspect that inner exception to tell kinds of failure apart.
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 新增零元记录
        /// </summary>
        /// <param name="P_entityData"></param>
        /// <param name="C_entityData"></param>
        /// <returns></returns>
        public DataSet insertEntityZero(DataSet P_entityData, DataSet C_entityData)
        {
            // Follows the same log-then-delegate sequence as the two-DataSet insertEntity, but
            // sends the call to the rules' insertEntityZero.
            try
            {
                logService = LogService.Createinstance("Register");
                if (logService.IsInfoEnabled)
                    logService.Info("挂号信息保存成功！");

                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.insertEntityZero(P_entityData, C_entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 新增挂号表记录
        /// </summary>
        /// <param 门诊发票实体="insertData"></param>
        /// <returns></returns>
        public DataSet insertEntity(DataSet registerInfoData)
        {
            // Unlike the two-DataSet overload, this one writes no log entry. The single DataSet
            // goes to the one-argument rules overload.
            try
            {

                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.insertEntity(registerInfoData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The isusedCDoc flag is passed through untouched, so its effect is decided entirely in
        /// the rules layer. A call with only a DataSet binds to the one-argument overload above
        /// instead.
        /// </summary>
        public DataSet insertEntity(DataSet registerInfoData, bool isusedCDoc)
        {
            try
            {

                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.insertEntity(registerInfoData, isusedCDoc);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 新增特挂记录
        /// </summary>
        /// <param name="registerInfoData"></param>
        /// <param name="patientInfoData"></param>
        /// <returns></returns>
        public DataSet insertSpecialEntity(DataSet registerInfoData, DataSet patientInfoData)
        {
            // Logs before delegating, like the other logging inserts. registerInfoData and
            // patientInfoData reach the rules in the order received.
            try
            {
                logService = LogService.Createinstance("Register");
                if (logService.IsInfoEnabled)
                    logService.Info("挂号信息保存成功！");

                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.insertSpecialEntity(registerInfoData, patientInfoData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Single-DataSet form of insertSpecialEntity. It still logs, which the single-DataSet
        /// insertEntity and insertEntityZj overloads do not.
        /// </summary>
        public DataSet insertSpecialEntity(DataSet registerInfoData)
        {
            try
            {
                logService = LogService.Createinstance("Register");
                if (logService.IsInfoEnabled)
                    logService.Info("挂号信息保存成功！");

                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.insertSpecialEntity(registerInfoData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 新增挂号表记录(自助机调用)
        /// </summary>
        /// <param 门诊发票实体="insertData"></param>
        /// <returns></returns>
        public DataSet insertEntityZj(DataSet registerInfoData, DataSet patientInfoData)
        {
            // Writes no log entry here. Both DataSets go to the rules' insertEntityZj in the same
            // order.
            try
            {

                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.insertEntityZj(registerInfoData, patientInfoData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 新增挂号表记录
        /// </summary>
        /// <param 门诊发票实体="insertData"></param>
        /// <returns></returns>
        public DataSet insertEntityZj(DataSet registerInfoData)
        {
            // Differs from the two-argument insertEntityZj only in which rules overload receives
            // the call.
            try
            {

                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.insertEntityZj(registerInfoData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion


        #region 更新记录
        /// <summary>
        /// 更新挂号表
        /// </summary>
        /// <param 实体="entityData"></param>
        /// <returns></returns>
        public void updateEntity(DataSet entityData)
        {
            // Returns nothing, so success shows only as the absence of an exception, and any
            // failure arrives as a LogonException.
            try
            {

                RegisterInfoRules itemRules = new RegisterInfoRules();
                itemRules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        #endregion

        #region 删除记录
        /// <summary>
        /// 挂号
        /// </summary>
        /// <param 实体="entityData"></param>
        /// <returns></returns>
        public void deleteEntity(DataSet entityData)
        {
            // As with updateEntity, the only feedback is whether a LogonException is thrown. The
            // DataSet goes to the rules exactly as given.
            try
            {

                RegisterInfoRules itemRules = new RegisterInfoRules();
                itemRules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        #endregion 

        #region 查询
        /// <summary> 
        /// 查询 
        /// </summary> 
        /// <param 主键="child"></param> 
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // The key is typed as object and forwarded as is, so the rules method decides which
            // key types work.
            try
            {

                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.FindByPrimaryKey(strKeyValue);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary> 
        /// 查询当前操作员的当前发票号 
        /// </summary> 
        /// <param name="OperatorNo">操作员ID</param> 
        /// <param name="InvoiceType">发票类别</param> 
        /// <returns></returns>

        public string GetCurrentInvoiceNumber(string OperatorNo,string InvoiceType, ref int RemainNumber)
        {
            // RemainNumber is passed by ref through to the rules, so the caller's variable ends up
            // holding whatever the rules method wrote into it, alongside the returned string.
            try
            {

                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.GetCurrentInvoiceNumber(OperatorNo, InvoiceType, ref RemainNumber);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param 号码类型="Type"></param>
        /// <param 发票号或登记序号或医保ID="NumberID"></param>
        /// <returns></returns>
        public DataSet FindRegisteriInfo(int Type, string NumberID)
        {
            // Calls the rules' FindRegisteriInfo. The similarly named FindRegisterInfo(int,
            // string) further down calls a different rules method and throws a different exception
            // type.
            try
            {

                RegisterInfoRules itemRules = new RegisterInfoRules();

                return itemRules.FindRegisteriInfo(Type, NumberID);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param 号码类型="Type"></param>
        /// <param 发票号或登记序号或医保ID="NumberID"></param>
        /// <returns></returns>
        public DataSet FindByInvoiceID(string NumberID)
        {
            // Takes only NumberID and forwards it to the rules' FindByInvoiceID.
            try
            {

                RegisterInfoRules itemRules = new RegisterInfoRules();

                return itemRules.FindByInvoiceID(NumberID);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Sends the call to the rules' GetByRegisterID, a separate rules method from the one
        /// FindByRegisterID below uses.
        /// </summary>
        public DataSet GetByRegisterID(string registerID)
        {
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.GetByRegisterID(registerID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            } 
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param 号码类型="Type"></param>
        /// <param 发票号或登记序号或医保ID="NumberID"></param>
        /// <returns></returns>
        public DataSet FindByRegisterID(string NumberID)
        {
            // One-argument overload; the two-argument form below also passes operatorId to the
            // rules.
            try
            {

                RegisterInfoRules itemRules = new RegisterInfoRules();

                return itemRules.FindByRegisterID(NumberID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param 号码类型="Type"></param>
        /// <param 发票号或登记序号或医保ID="NumberID"></param>
        /// <returns></returns>
        public DataSet FindByRegisterID(string NumberID, string operatorId)
        {
            // Both strings go to the rules' two-argument FindByRegisterID in the order received.
            try
            {

                RegisterInfoRules itemRules = new RegisterInfoRules();

                return itemRules.FindByRegisterID(NumberID, operatorId);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 退号
        /// </summary>
        /// <param 挂号信息="entityData"></param>
        /// <returns></returns>
        public bool CancelRegister(DataSet entityData, string OperatorID, bool isReturnCasecost, out decimal returnMoney)
        {
            // Only the rules call assigns returnMoney. If that call throws, this method exits
            // through the rethrow and the caller never reads the out value. isReturnCasecost and
            // the bool result pass through without being interpreted.
            try
            {

                RegisterInfoRules itemRules = new RegisterInfoRules();

                return itemRules.CancelRegister(entityData, OperatorID, isReturnCasecost, out returnMoney);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 挂号查询
        /// </summary>
        /// <param 查询开始时间="strBeginTime"></param>
        /// <param 查询结束时间="strEndTime"></param>
        /// <returns></returns>
        public DataSet FindRegisterInfo(string strBeginTime, string strEndTime)
        {
            // The start and end times stay strings here, so their format and parsing are left to
            // the rules layer.
            try
            {

                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.FindRegisterInfo(strBeginTime, strEndTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询挂号操作员
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindOperatorID(DateTime startTime, DateTime endTime)
        {
            // Takes DateTime bounds, unlike the string bounds of FindRegisterInfo, and forwards
            // them unchanged.
            try
            {

                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.FindOperatorID(startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 发票作废
        /// </summary>
        /// <param name="entityData"></param>
        /// <param name="OperatorID"></param>
        /// <param name="invoiceType"></param>
        public void overtype(DataSet entityData, string OperatorID, string invoiceType)
        {
            // Forwards the DataSet, the operator and the invoice type to the rules' overtype. The
            // method is void, so a failure shows only as a LogonException.
            try
            {
                RegisterInfoRules itemRule = new RegisterInfoRules();
                itemRule.overtype(entityData, OperatorID, invoiceType);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 根据科室诊室和时间查询病历信息
        /// </summary>
        /// <param name="currentDay"></param>
        /// <param name="officeId"></param>
        /// <returns></returns>
        public DataSet FindPatientInfo(DateTime currentDay, string officeId)
        {
            // FindPatientInfo has three overloads; this two-argument one takes a DateTime day and
            // an office id.
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.FindPatientInfo(currentDay, officeId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据科室诊室和时间查询病历信息
        /// </summary>
        /// <param name="CurrentDay"></param>
        /// <param name="officeid"></param>
        /// <returns></returns>
        public DataSet FindPatientInfobyFacility(DateTime CurrentDay, string officeid)
        {
            // Takes the same inputs as the two-argument FindPatientInfo but calls a different
            // rules method.
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.FindPatientInfobyFacility(CurrentDay, officeid);
            }
            catch (Exception ex)
            {
                // Unlike most methods here, this one wraps failures in a plain Exception, with the
                // inner kept, so a caller that catches only LogonException will not catch it.
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询门诊病人的诊断信息
        /// </summary>
        /// <param name="CurrentDay">Registerdate</param>
        /// <param name="officeId">OfficeID</param>
        /// <param name="diagnoseId">DiagnoseID</param>
        /// <returns></returns>
        public DataSet FindPatientInfo(string CurrentDay, string officeId, string diagnoseId)
        {
            // The type of the first argument picks the overload. A string selects this version,
            // whose third argument reaches the rules as diagnoseId, while a DateTime selects the
            // version that takes doctorId. A null literal as the first argument cannot convert to
            // DateTime, so it also lands here.
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.FindPatientInfo(CurrentDay, officeId, diagnoseId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// According To OfficeId and RegisterId Find The Patient
        /// </summary>
        /// <param name="officeId">OfficeId</param>
        /// <param name="registerId">RegisterId</param>
        /// <returns></returns>
        public DataSet FindRegisterInfoByRegisterIdOfficeId(string officeId, string registerId)
        {
            // officeId comes first in the signature even though the method name lists RegisterId
            // first. The arguments keep this order into the rules call.
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.FindRegisterInfoByRegisterIdOfficeId(officeId, registerId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <param name="diagnoseId"></param>
        /// <param name="officeId"></param>
        /// <returns></returns>
        public DataSet FindRegisterIdByDiagnoseIdOfficeId(string diagnoseId, string officeId)
        {
            // diagnoseId comes before officeId, matching the method name; both pass straight
            // through.
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.FindRegisterIdByDiagnoseIdOfficeId(diagnoseId, officeId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据科室诊室和时间查询过号表病历信息
        /// </summary>
        /// <param name="currentDay"></param>
        /// <param name="officeId"></param>
        /// <returns></returns>
        public DataSet FindOverDiagnosisPatientInfo(DateTime currentDay, string officeId)
        {
            // Two-argument form. The overload further down that takes doctorId forwards to the
            // three-argument rules method.
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.FindOverDiagnosisPatientInfo(currentDay, officeId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据科室诊室和时间查询过号表病历信息
        /// </summary>
        /// <param name="currentDay"></param>
        /// <param name="officeId"></param>
        /// <returns></returns>
        public DataSet FindOverDiagnosisPatientInfobyFacility(DateTime currentDay, string officeId)
        {
            // Wraps failures in a plain Exception with the inner kept, unlike the LogonException
            // used by FindOverDiagnosisPatientInfo.
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.FindOverDiagnosisPatientInfobyFacility(currentDay, officeId);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        

        /// <summary>
        /// 根据科室诊室和时间查询弃诊表病历信息
        /// </summary>
        /// <param name="currentDay"></param>
        /// <param name="officeId"></param>
        /// <returns></returns>
        public DataSet FindXzPatientInfo(DateTime currentDay, string officeId)
        {
            // Two-argument form of FindXzPatientInfo; an overload that takes doctorId follows
            // later.
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.FindXzPatientInfo(currentDay, officeId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询病人弃诊病历信息列表
        /// </summary>
        /// <param name="currentDay"></param>
        /// <param name="officeId"></param>
        /// <returns></returns>
        public DataSet FindXzPatientInfobyFacility(DateTime currentDay, string officeId)
        {
            // Another plain Exception with the inner kept, so handlers written for LogonException
            // will miss it.
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.FindXzPatientInfobyFacility(currentDay, officeId);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据病历ID查询过号表病历信息
        /// </summary>
        /// <param name="strCoordinatorId"></param>
        /// <returns></returns>
        public DataSet FindRegisterInfoByRegisterId(string strCoordinatorId)
        {
            // strCoordinatorId is forwarded unchanged to the rules' FindRegisterInfoByRegisterId.
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.FindRegisterInfoByRegisterId(strCoordinatorId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Update Diagnose State
        /// </summary>
        /// <param name="strCoordinatorId">RegisterID</param>
        public void UpdateDiagnoseState(string diagnoseState, string strCoordinatorId,string diagonseid)
        {
            // The arguments reach the rules in the order diagnoseState, strCoordinatorId,
            // diagonseid. All three are strings, so swapping two of them would still compile.
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();
                itemRules.UpdateDiagnoseState(diagnoseState, strCoordinatorId, diagonseid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 查询门诊病人的诊断信息(带doctorID)
        /// </summary>
        /// <param name="CurrentDay">Registerdate</param>
        /// <param name="officeId">OfficeID</param>
        /// <param name="doctorId">DID</param>
        /// <returns></returns>
        public DataSet FindPatientInfo(DateTime CurrentDay, string officeId, string doctorId)
        {
            // Chosen over the string overload when the first argument is a DateTime; the third
            // string travels as doctorId.
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.FindPatientInfo(CurrentDay, officeId, doctorId);


            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        ///  根据科室诊室和时间查询过号表病历信息(带id)
        /// </summary>
        /// <param name="currentDay"></param>
        /// <param name="officeId"></param>
        /// <param name="doctorId"></param>
        /// <returns></returns>
        public DataSet FindOverDiagnosisPatientInfo(DateTime currentDay, string officeId, string doctorId)
        {
            // The extra doctorId string selects this three-argument overload. Otherwise it
            // forwards the same way as the two-argument form.
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.FindOverDiagnosisPatientInfo(currentDay, officeId, doctorId);


            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        ///  根据科室诊室和时间查询弃诊表病历信息(带id)
        /// </summary>
        /// <param name="currentDay"></param>
        /// <param name="officeId"></param>
        /// <param name="doctorId"></param>
        /// <returns></returns>
        public DataSet FindXzPatientInfo(DateTime currentDay, string officeId, string doctorId)
        {
            // Adds doctorId to the rules call; the two-argument FindXzPatientInfo remains for
            // callers without one.
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.FindXzPatientInfo(currentDay, officeId, doctorId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 挂号
        /// </summary>
        /// <returns></returns>
        public DataSet GetRegisterList(string RegisterTime, string Days)
        {
            // RegisterTime and Days are both strings and are not parsed here.
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.GetRegisterList(RegisterTime, Days);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// strShowConfig is the only addition; the two-argument form calls the rules overload
        /// without it.
        /// </summary>
        public DataSet GetRegisterList(string RegisterTime, string Days,string strShowConfig)
        {
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.GetRegisterList(RegisterTime, Days, strShowConfig);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据登记ID
        /// </summary>
        /// <returns></returns>
        public DataSet GetRegisterInfo(string RegisterID)
        {
            // Looks up by the id alone; the overload below also passes RegisterTime.
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.GetRegisterInfo(RegisterID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Passes RegisterTime as a string next to the id, leaving its interpretation to the rules.
        /// </summary>
        public DataSet GetRegisterInfo(string RegisterID, string RegisterTime)
        {
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.GetRegisterInfo(RegisterID, RegisterTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询挂号表的所有记录
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            // Takes no filter, so the result is whatever the rules' FindAll returns.
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.FindAll();
            }
            catch (Exception ex)
            {
                // Keeps only the message, with no inner exception attached, so the caller loses
                // the original exception's type and stack trace.
                throw new LogonException(ex.Message);
            }

        }
        #endregion

        /// <summary>
        /// 查询病人最近一次所得病症
        /// </summary>
        /// <param name="rigisterid"></param>
        /// <returns></returns>
        public DataSet GetSickNess(string rigisterid)
        {
            // Forwards the rigisterid string to the rules' GetSickNess.
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.GetSickNess(rigisterid);
            }
            catch (Exception ex)
            {
                // Rethrows a LogonException with the message only, as FindAll does.
                throw new LogonException(ex.Message);
            }
        }
        /// <summary>
        /// Takes a whole DataTable despite the parameter name datarow and hands it to the rules
        /// unchanged. The method is void, so only an exception signals failure.
        /// </summary>
        public void UpdateSickNess(DataTable datarow)
        {
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();
                itemRules.UpdateSickNess(datarow);
            }
            catch (Exception ex)
            {
                 throw new LogonException(ex.Message);
            }
        }

        #region 更新挂号表dMethodonsetdate为运行日期的最小值
        //更新挂号表dMethodonsetdate为运行日期的最小值
        public DataSet FindMinOperateDate(string operatorId)
        {
            // Forwards operatorId to the rules' FindMinOperateDate and returns its DataSet; this
            // method itself changes no data.
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.FindMinOperateDate(operatorId);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 按时间、操作员统计挂号费用信息
        /// <summary>
        /// 按时间、操作员统计挂号费用信息
        /// </summary>
        /// <param name="operatorId">操作员Id</param>
        /// <param name="startTime">挂号开始时间</param>
        /// <param name="endTime">挂号结束时间</param>
        /// <returns>DataSet</returns>
        public DataSet FindRegisterFeeSumInfo(string operatorId, string startTime, string endTime)
        {
            // operatorId comes first, and the two time bounds are strings passed on unparsed.
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.FindRegisterFeeSumInfo(operatorId, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Takes the same three arguments as FindRegisterFeeSumInfo, in the same order, and sends
        /// them to the rules' FindReturnRegisterFeeSumInfo.
        /// </summary>
        public DataSet FindReturnRegisterFeeSumInfo(string operatorId, string startTime, string endTime)
        {
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.FindReturnRegisterFeeSumInfo(operatorId, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 专家挂号退费统计用
        /// </summary>
        /// <param name="operatorId"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindReturnRegisterDetail(string operatorId, string startTime, string endTime)
        {
            // Uses the same argument order as the two fee-sum methods above.
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();

                return itemRules.FindReturnRegisterDetail(operatorId, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 按时间，科室／业务员类型统计专家／普通挂号信息
        /// <summary>
        /// 按时间 科室 统计挂号费用信息，不包含祚询费和治疗费
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindExpertRegisterAmount(DateTime startTime, DateTime endTime)
        {
            // Forwards the DateTime bounds unchanged to FindExpertRegisterAmount.
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.FindExpertRegisterAmount(startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindOfficeRegisterAmount(DateTime startTime, DateTime endTime)
        {
            // Takes the same bounds as FindExpertRegisterAmount but calls
            // FindOfficeRegisterAmount.
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.FindOfficeRegisterAmount(startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 查询挂号信息
        /// <summary>
        /// 查询挂号信息
        /// </summary>
        /// <param name="diagnoseId"></param>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public DataSet FindRegisterInfoList(string diagnoseId, string dateTime)
        {
            // dateTime is a string here, not a DateTime, and is passed on as given.
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.FindRegisterInfoList(diagnoseId, dateTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        /// <summary>
        /// 根据日期查找病人
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        public DataSet GetPatientAllOffiec(DateTime startDate, DateTime endDate, string officeid)
        {
            // Three-argument form. A failure becomes a plain Exception that carries only the
            // message.
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.GetPatientAllOffiec(startDate, endDate, officeid);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

        }

        /// <summary>
        /// The paging bounds, office id, IsAll and Filter pass straight through. A call with seven
        /// arguments binds here, while adding a DiagnoseId string before Filter selects the
        /// eight-argument form.
        /// </summary>
        public DataSet GetPatientAllOffiec(DateTime startDate, DateTime endDate, int nPaggingBegin, int nPaggingEnd, string OFFICEID,bool IsAll, string Filter)
        {
            try
            {
                RegisterInfoRules rule = new RegisterInfoRules();
                return rule.GetPatientAllOffiec(startDate, endDate, nPaggingBegin, nPaggingEnd, OFFICEID, IsAll, Filter);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }


        /// <summary>
        /// Forwards DiagnoseID; a failure becomes a plain Exception with the message only.
        /// </summary>
        public DataSet FindByDiagnoseID(string DiagnoseID)
        {
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();

                return itemRules.FindByDiagnoseID(DiagnoseID);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

            
        }

        /// <summary>
        /// Calls a different rules method from FindByDiagnoseID, with the same single string input.
        /// </summary>
        public DataSet FindByDiagnoseIDOrderDate(string diagnoseID)
        {
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();

                return itemRules.FindByDiagnoseIDOrderDate(diagnoseID);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// type 0发票 1 zy_discount 2 emp_registerInfo
        /// </summary>
        /// <param name="type"></param>
        /// <param name="numberid"></param>
        /// <param name="operatedate"></param>
        /// <returns></returns>
        public DataSet FindRegisterInfoAndPiantInfo(string type, string numberid, DateTime operatedate)
        {
            // type is a string and is not checked here; any mapping of its values happens in the
            // rules.
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();

                return itemRules.FindRegisterInfoAndPiantInfo(type, numberid, operatedate);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 查找门诊就诊人数据按照挂号类型分组
        /// </summary>
        /// <returns></returns>
        public DataSet FindRegiterInfoSortByRegType(string startTime, string endTime)
        {
            // Passes the string time bounds on unparsed.
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();

                return itemRules.FindRegiterInfoSortByRegType(startTime,endTime);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Has the same parameter types as FindRegisteriInfo but calls the rules' FindRegisterInfo
        /// and throws a plain Exception without the inner one.
        /// </summary>
        public DataSet FindRegisterInfo(int Type, string NumberID)
        {
            try
            {

                RegisterInfoRules itemRules = new RegisterInfoRules();

                return itemRules.FindRegisterInfo(Type, NumberID);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 依据pd提供的挂号号和证件类型来判断挂号是否属于存在null状态
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="IDType"></param>
        /// <returns></returns>
        public DataSet FindRegisterInfoByIDType(string ID, string IDType)
        {
            // Forwards both strings in order, with no null or format check here.
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.FindRegisterInfoByIDType(ID, IDType);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Passes the three ids to the rules' UpdateRegisterInfo. The method is void, so a failure
        /// appears only as a plain Exception holding the message.
        /// </summary>
        public void UpdateRegisterInfo(string registerID, string officeID, string doctorID)
        {
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();

                itemRules.UpdateRegisterInfo(registerID, officeID, doctorID);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        //转诊后对门诊挂号表、门诊安排表进行更新

        public void UpdateRegisterAndArranageInfo(string registerID, string officeID, string doctorID,DateTime date,string workType,string state,string operatorID)
        {
            // All seven values, including the DateTime and operatorID, pass through in the same
            // order. The facade opens no transaction of its own, so any grouping of the updates
            // depends on the rules method.
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();

                itemRules.UpdateRegisterAndArranageInfo(registerID,officeID,doctorID,date,workType,state,operatorID);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Forwards the IsHasJZ flag together with the string bounds.
        /// </summary>
        public DataSet FindRegiterInfoByRegType(string startTime, string endTime, bool IsHasJZ)
        {
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.FindRegiterInfoByRegType(startTime, endTime, IsHasJZ);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 看病医生挂号挂号与否的人数按挂号时间分组
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="IsHasJZ"></param>
        /// <returns></returns>
        public DataSet FindDoctorRegisterAmount(string startTime, string endTime, bool IsHasJZ)
        {
            // Takes the same inputs as FindRegiterInfoByRegType but calls
            // FindDoctorRegisterAmount.
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.FindDoctorRegisterAmount(startTime, endTime, IsHasJZ);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 加了一个DiagnoseID,如该参数为null时，则还为以前的情况，方便LIS调用。
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="nPaggingBegin"></param>
        /// <param name="nPaggingEnd"></param>
        /// <param name="OFFICEID"></param>
        /// <param name="IsAll"></param>
        /// <param name="DiagnoseId">为null,则还为以前的情况，方便LIS调用</param>
        /// <param name="Filter"></param>
        /// <returns></returns>
        public DataSet GetPatientAllOffiec(DateTime startDate, DateTime endDate, int nPaggingBegin, int nPaggingEnd, string OFFICEID, bool IsAll, string DiagnoseId, string Filter)
        {
            // DiagnoseId sits between IsAll and Filter. It is forwarded even when null, and the
            // facade applies no default.
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.GetPatientAllOffiec(startDate, endDate, nPaggingBegin, nPaggingEnd, OFFICEID, IsAll, DiagnoseId, Filter);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Forwards NumberID to the rules' GetByDiagnoseID; a failure becomes a plain Exception
        /// with the message only.
        /// </summary>
        public DataSet GetByDiagnoseID(string NumberID)
        {
            try
            {
                RegisterInfoRules itemRules = new RegisterInfoRules();
                return itemRules.GetByDiagnoseID(NumberID);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

        }

        
    }
}
