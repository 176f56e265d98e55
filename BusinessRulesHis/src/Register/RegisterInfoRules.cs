/*
 * Registers, reissues and cancels outpatient registrations, and wraps RegisterInfoDAO queries.
 * Most public methods open their own connection from DataAccessFactory and close it in finally.
 * The insert variants follow one transactional pipeline, and the lighter variants leave some steps
 * out: an optional prepaid balance check, a closed-period check through ReckonAccountsTimeDAO,
 * invoice and id assignment, the insert of the registration rows, balance rows built by
 * CreatClinicBalanceInfo with a matching card debit, booking use marks, a patient update, and
 * triage queue rows whose QUEUEID is copied back by row index. CancelRegister turns the given rows
 * into negated reversal records, returns doctor slots, writes invoice usage rows and mirrors the
 * clinic balance entries, while overtype gives existing registrations new invoice numbers. Most
 * failures are rethrown as LogonException carrying the original exception, and several report
 * queries rethrow a plain Exception instead.
 */
using System;
using System.Data;
using System.Collections;
using EntityData.His.Common;
using EntityData.His.Disjoin;
using EntityData.His.Clinic;
using EntityDAO.His.Clinic;
using EntityDAO.His.ClinicDoctor;
using EntityDAO.His.CardClubManager;
using EntityDAO.His.Common;
using EntityDAO.His.Disjoin;
using EntityDAO.His.Register;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.Framework.Common;
using BusinessRules.His.Clinic;
using BusinessRules.His.CardClubManager;

namespace BusinessRules.His.Register
{
    /// <summary>
    /// The class holds no fields. Each call builds its own connection, transaction and DAO objects,
    /// so nothing carries over between calls or between instances.
    /// </summary>
    public class RegisterInfoRules
    {

        /// <summary>
        /// There is no state to set up, so callers may construct an instance for each use.
        /// </summary>
        public RegisterInfoRules()
        {
        }

        /// <summary>
        /// 插入一个患者挂号的信息（包括挂号信息、导诊信息等）
        /// </summary>
        /// <param name="registerInfoData">挂号、导诊、处方信息等,患者信息没有</param>
        /// <param name="patientInfoData">患者基本信息</param>
        /// <returns></returns>
        public DataSet insertEntity(DataSet registerInfoData, DataSet patientInfoData)
        {
            // Full registration with billing for one patient. Row 0 of table 0 supplies
            // BALANCEMARK, DIAGNOSEID, OPERATORID, CHARGEMARK, BESPEAKID and the doctor test for
            // the whole batch, so the rows are treated as one patient and one operator. The same
            // DataSet instance is returned, with REGISTERID, the invoice and settlement fields
            // and, when queued, QUEUEID filled in, and all changes accepted. An empty table fails
            // at the first Rows[0] access inside the try and reaches the caller as a
            // LogonException.
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();   

            // The transaction is built over the same accessData that every DAO and rules call
            // below receives. Commit and Rollback go through this object, while the connection
            // itself is closed in finally.
            SingleTransaction trans = new SingleTransaction(accessData);
            try
            {
                // BALANCEMARK "2" means payment from the prepaid card, matching
                // CreatClinicBalanceInfo. In that case the sum of every fee column across all rows
                // must not exceed the card balance. For example, a balance of 20 and fees
                // totalling 25 is rejected.
                if (registerInfoData.Tables[0].Rows[0]["BALANCEMARK"].ToString().Trim() == "2")//从his2.0起不产生这类发票
                {
                    // Compute with an empty filter covers all rows of table 0. For example, rows
                    // with fees (5, 10, 1, 0, 0) and (5, 0, 0, 0, 2) sum to 23. If one of the five
                    // columns is null on every row, its SUM is DBNull, the expression yields
                    // DBNull and Convert.ToDecimal throws, which aborts the registration.
                    decimal totalMoney = Convert.ToDecimal(registerInfoData.Tables[0].Compute("SUM(REGISTERFEE) + SUM(EXAMINEMONEY) + SUM(CASECOST) + SUM(CHECKFEE) + SUM(BESPEAKMONEY)", ""));
                    CardAuthorizationRules cAccountrules=new CardAuthorizationRules();
                    // The card balance is read through the open connection but before Begin, and
                    // only for row 0's DIAGNOSEID, so the check compares the batch total against
                    // one patient's card.
                    decimal accountBalance= cAccountrules.FindCardBalance(registerInfoData.Tables[0].Rows[0]["DIAGNOSEID"].ToString(), accessData);

                    // A balance exactly equal to the total is allowed. Only a negative remainder
                    // is refused.
                    if (new decimal(0) > accountBalance - totalMoney)
                    {
                        // This exception is caught below and wrapped in a new LogonException with
                        // the same message, so callers see the insufficient-balance text either
                        // way.
                        throw new LogonException("预交金余额不足！");
                    }
                
                }
                
                // The balance check runs before Begin, so the read is outside the transaction. The
                // closed-period check and all writes come after Begin.
                trans.Begin();

                //先检查是否已经结帐
                ReckonAccountsTimeDAO rtDao = new ReckonAccountsTimeDAO(accessData);
                // The closed-period lookup uses row 0's OPERATORID with the outpatient type, so
                // the operator on the first row decides for the whole batch.
                DateTime dtEnd=rtDao.GetEndTime(registerInfoData.Tables[0].Rows[0]["OPERATORID"].ToString(),"门诊");

                // An end time later than now means this operator's current outpatient period has
                // already been closed, so no new registration may be added to it.
                if (dtEnd > DateTime.Now)
                {
                    // A plain Exception is enough here, because the catch rolls back and converts
                    // it into a LogonException with this message.
                    throw new Exception("该时间段已经结帐，不能再挂号，请重试!");
                }

                // One DAO instance handles invoice numbering, id assignment and the insert, each
                // on the transactional connection.
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);

                // Invoice numbering depends on two settings. When invoice management is "0",
                // numbers come from either the shared registration and clinic series ("1") or the
                // registration-only series ("0"). When invoice management is "1", INVOICEID is
                // cleared instead.
                if (Sylatro.Framework.Common.SystemInfo.SystemConfigs["门急诊挂号是否使用发票管理"].DefaultValue == "0")
                {
                    // When the management setting is "0" but this second setting is neither "0"
                    // nor "1", neither UpdateInvoiceID call runs and INVOICEID keeps the caller's
                    // value. The same holds when the management setting itself is neither "0" nor
                    // "1".
                    if (Sylatro.Framework.Common.SystemInfo.SystemConfigs["挂号、门诊发票是否使用同一号段"].DefaultValue == "1")
                    {
                        // The flag passed here is 1, the same as the setting's value for the
                        // shared series. The call below passes 0 for the registration-only series.
                        registerInfoDAO.UpdateInvoiceID(registerInfoData, 1);
                    }
                    if (Sylatro.Framework.Common.SystemInfo.SystemConfigs["挂号、门诊发票是否使用同一号段"].DefaultValue == "0")
                    {
                        registerInfoDAO.UpdateInvoiceID(registerInfoData, 0);
                    }
                }


                // The management setting is read again rather than cached. Since it is compared
                // with "0" above and "1" here, at most one of the two blocks changes INVOICEID.
                if (Sylatro.Framework.Common.SystemInfo.SystemConfigs["门急诊挂号是否使用发票管理"].DefaultValue == "1")
                {
                    foreach (DataRow dr in registerInfoData.Tables[0].Rows)
                    {
                        // This writes an empty string rather than DBNull, so later
                        // ToString().Trim() reads of INVOICEID, including the one in
                        // CreatClinicBalanceInfo, see "" for these rows.
                        dr["INVOICEID"] = String.Empty;
                    }
                }




                // Every new registration is stamped as settled and invoiced by its own operator,
                // so cancellation later treats it as a settled row, where BALANCESTATE is not 0.
                foreach (DataRow dr in registerInfoData.Tables[0].Rows)
                {
                    //三期添加的
                    dr["BALANCESTATE"] = 1;
                    // DateTime.Now is read separately for each field and each row, so BALANCEDATE
                    // and INVOICEDATE can differ by a few ticks within one registration.
                    dr["BALANCEDATE"] = DateTime.Now;
                    // The operator value is copied as the stored object, so a null OPERATORID
                    // gives a null BALANCEOPERATOR and INVOICEOPERATOR.
                    dr["BALANCEOPERATOR"] = dr["OPERATORID"];
                    dr["INVOICEDATE"] = DateTime.Now;
                    dr["INVOICEOPERATOR"] = dr["OPERATORID"];
                }

                // The registration ids and the patient id must be filled in before the insert and
                // before the balance rows are built, because both copy these values.
                registerInfoDAO.UpdateRegisterID(accessData, registerInfoData);
                // UpdateDiagnoseID receives both DataSets and runs before the insert, the card
                // debit and the queue rows, which all read DIAGNOSEID from these registration
                // rows.
                registerInfoDAO.UpdateDiagnoseID(registerInfoData, patientInfoData);
                // One call inserts the rows of table 0. No later DAO call in this method is handed
                // registerInfoData, so the QUEUEID set after queuing stays in the returned DataSet
                // only.
                registerInfoDAO.insertEntity(registerInfoData);
                // CreatClinicBalanceInfo needs INVOICEID already set. It writes one balance row
                // per distinct invoice.
                ClinicBalanceData clinicbalanceData = (ClinicBalanceData)CreatClinicBalanceInfo(registerInfoData);
                ClinicBalanceRules balanceRules = new ClinicBalanceRules();
               
                // The balance rows are saved with a new DateTime.Now, passed separately from the
                // OperateDate that CreatClinicBalanceInfo already wrote into each row.
                balanceRules.insertEntity(clinicbalanceData, accessData, DateTime.Now);
                // When prepaid was used, the card is debited by the prepaid total. SUM(MONEY) is
                // positive, so it is negated into a withdrawal.
                if (clinicbalanceData.Tables[0].Select("BALANCEMODE = '预交金' AND ISSTOREDCARD = 1").Length > 0)
                {
                    // The sum filter leaves out ISSTOREDCARD, but CreatClinicBalanceInfo sets
                    // BalanceMode 预交金 only together with isStoredCard 1, so both filters pick the
                    // same rows. For example, prepaid balance rows of 18 and 7 sum to 25, and the
                    // card receives an entry of -25.
                    decimal totalMoney = Convert.ToDecimal(clinicbalanceData.Tables[0].Compute("SUM(MONEY)", "BALANCEMODE = '预交金'"));
                    CardSavingRules ksaving = new CardSavingRules();
                    // The card entry takes row 0's patient and operator, the label 结算 and its own
                    // DateTime.Now, and it is handed the transactional connection.
                    ksaving.InsertByBalance(accessData,registerInfoData.Tables[0].Rows[0]["DIAGNOSEID"].ToString(), totalMoney * -1, "结算", registerInfoData.Tables[0].Rows[0]["OPERATORID"].ToString(), DateTime.Now);
                }

                //检查是否为预约病人需要修改预约状态
                BespeakRegisterDAO bespeakDAO = new BespeakRegisterDAO(accessData);
                // Each row is tested on its own here, unlike the booking relink further down,
                // which looks only at row 0.
                foreach (DataRow dr in registerInfoData.Tables[0].Rows)
                {
                    // Each booked row marks its booking as used, so the same booking cannot be
                    // registered twice.
                    if ("" != dr["BESPEAKID"].ToString().Trim())
                    {
                        // The booking id is passed as stored, without trimming, although the
                        // emptiness test trims it.
                        bespeakDAO.UpdateUseMark(dr["BESPEAKID"].ToString());
                    }
                }
                //更改患者基本信息
                PatientInfoDAO patientInfo = new PatientInfoDAO(accessData);
                // The patient update is built on the transactional connection and runs before the
                // queue steps, which can still throw and send control to Rollback.
                patientInfo.updateEntity(patientInfoData);

                //判断病人是否需要分诊，如果需要则生成记录插入分诊表
                if (registerInfoData.Tables[0].Rows[0]["CHARGEMARK"].ToString().Trim() != "1")//不为医生排挂
                {
                    // Queue rows are built only when row 0's CHARGEMARK is not "1" and this
                    // setting is "1". Otherwise QUEUEID keeps whatever the caller supplied.
                    if ("1" == Sylatro.Framework.Common.SystemInfo.SystemConfigs["是否启用分诊管理"].DefaultValue)
                    {
                        // before receives exactly one queue row per registration row, in table
                        // order. The index-based copy after queuing depends on this.
                        SchedulData before = new SchedulData();
                        T_EXAMINEDAO examDAO = new T_EXAMINEDAO(accessData);
                        OfficeDAO officeDAO = new OfficeDAO(accessData);
                        foreach (DataRow dr in registerInfoData.Tables[0].Rows)
                        {
                            // NewRow creates a detached row with the queue table's schema. It
                            // joins the table only at Rows.Add at the end of this pass.
                            DataRow newRow = before.Tables[0].NewRow();
                            // Each queue row takes its own serial from the F_SCHEDUL sequence,
                            // padded to 10 characters with zeros, for example 123 becomes
                            // 0000000123.
                            newRow["COORDINATORID"] = MaxSerialNo.GetMaxSerialNo(accessData, "F_SCHEDUL").PadLeft(10, '0');
                            newRow["DIAGNOSEID"] = dr["DIAGNOSEID"];
                            newRow["OFFICEID"] = dr["REGISTEROFFICEID"];
                            newRow["REGISTERID"] = dr["REGISTERID"];
                            newRow["SCHEDULTYPE"] = "挂号";
                            // Expert or office class is decided by row 0's doctor for every row. A
                            // doctor id of "-1" means an office-level registration with no expert,
                            // so no exam lookup is done.
                            if (registerInfoData.Tables[0].Rows[0]["DOCTORID"].ToString() != "-1")
                            {
                                // The lookup assumes the doctor has an exam record. An empty
                                // result throws, and the whole registration rolls back.
                                newRow["EXAMINENAME"] = examDAO.FindExambyUserID(dr["DOCTORID"].ToString()).Tables[0].Rows[0]["EXAMINENAME"].ToString();
                                newRow["REGISTERCLASS"] = "专家";
                            }
                            else
                            {
                                newRow["EXAMINENAME"] = "";
                                newRow["REGISTERCLASS"] = "科室";
                            }
                            newRow["DOCTORID"] = dr["DOCTORID"];
                            newRow["CALLDOCTORID"] = DBNull.Value;
                            newRow["CALLFINISH"] = DBNull.Value;
                            // The call time starts as the registration's execution date, and the
                            // call fields stay null until a doctor calls the patient.
                            newRow["CALLTIME"] = dr["EXECDATE"];
                            newRow["OPERATORID"] = dr["OPERATORID"];
                            // PRIORITY starts as an empty string rather than null, and CANCELMARK
                            // is set to 0 below, so a new queue row is not flagged as cancelled.
                            newRow["PRIORITY"] = string.Empty;
                            // QUEUEDATE holds today's date at midnight, while QUEUETIME keeps the
                            // full timestamp. Each comes from its own DateTime.Now read.
                            newRow["QUEUEDATE"] = DateTime.Now.Date;
                            newRow["QUEUESTATE"] = "等待";
                            newRow["QUEUETIME"] = DateTime.Now;
                            newRow["CANCELMARK"] = 0;
                            newRow["WORKTYPE"] = dr["WORKTYPE"];
                            before.Tables[0].Rows.Add(newRow);
                        }
                        // The DAO is created after all rows are built, and QueueIn receives the
                        // whole batch in one call.
                        SchedulDAO schedulDAO = new SchedulDAO(accessData);

                        // QueueIn fills QUEUEID on the rows of before. Those ids are copied back
                        // by position.
                        schedulDAO.QueueIn(before);

                        // The loop runs over the registration table's count. before was filled
                        // one-for-one above, so index i exists in both tables.
                        for (int i = 0; i < registerInfoData.Tables[0].Rows.Count; i++)
                        {
                            // Rows are matched by index. This relies on before having been built
                            // in the same order as the registration table.
                            if (registerInfoData.Tables[0].Rows[i]["REGISTERID"].ToString() == before.Tables[0].Rows[i]["REGISTERID"].ToString())
                            {
                                // A row whose REGISTERID does not match at the same index is
                                // skipped without error and keeps its previous QUEUEID.
                                registerInfoData.Tables[0].Rows[i]["QUEUEID"] = before.Tables[0].Rows[i]["QUEUEID"];
                            }
                        }
                    }
                }
                else
                {
                    //如果医生排挂，而该病人有预约信息，则要相应地修改预约的挂号号
                    if (registerInfoData.Tables[0].Rows[0]["BESPEAKID"].ToString().Trim() != string.Empty)
                    {
                        // A doctor-scheduled registration (CHARGEMARK "1") with a booking skips
                        // queue creation. Instead, seven DAOs each receive row 0's trimmed booking
                        // id and its new REGISTERID. This relies on UpdateRegisterID having filled
                        // REGISTERID earlier in the same transaction, and rows after row 0 are not
                        // consulted.
                        F_DIAGNOSEDAO fDiagnoseDAO = new F_DIAGNOSEDAO(accessData);
                        fDiagnoseDAO.UpdateRegisterID(registerInfoData.Tables[0].Rows[0]["BESPEAKID"].ToString().Trim(), registerInfoData.Tables[0].Rows[0]["REGISTERID"].ToString().Trim());
                        // This SchedulDAO exists only in this branch. The triage branch creates
                        // its own, and only one of the two branches runs.
                        SchedulDAO schedulDAO = new SchedulDAO(accessData);
                        schedulDAO.UpdateRegisterID(registerInfoData.Tables[0].Rows[0]["BESPEAKID"].ToString().Trim(), registerInfoData.Tables[0].Rows[0]["REGISTERID"].ToString().Trim());
                        ClinicPhysicianRecipeDAO clinicPhysicianRecipeDAO = new ClinicPhysicianRecipeDAO(accessData);
                        clinicPhysicianRecipeDAO.UpdateRegisterID(registerInfoData.Tables[0].Rows[0]["BESPEAKID"].ToString().Trim(), registerInfoData.Tables[0].Rows[0]["REGISTERID"].ToString().Trim());
                        ClinicBriefemrDAO clinicBriefemrDAO = new ClinicBriefemrDAO(accessData);
                        clinicBriefemrDAO.UpdateRegisterID(registerInfoData.Tables[0].Rows[0]["BESPEAKID"].ToString().Trim(), registerInfoData.Tables[0].Rows[0]["REGISTERID"].ToString().Trim());
                        CChecklistsDAO cCheckListDAO = new CChecklistsDAO(accessData);
                        cCheckListDAO.UpdateRegisterID(registerInfoData.Tables[0].Rows[0]["BESPEAKID"].ToString().Trim(), registerInfoData.Tables[0].Rows[0]["REGISTERID"].ToString().Trim());
                        CLaboratoryreportDAO cLaboratoryreportDAO = new CLaboratoryreportDAO(accessData);
                        cLaboratoryreportDAO.UpdateRegisterID(registerInfoData.Tables[0].Rows[0]["BESPEAKID"].ToString().Trim(), registerInfoData.Tables[0].Rows[0]["REGISTERID"].ToString().Trim());
                        CLINICMtReserveDAO clinicMtReserveDAO = new CLINICMtReserveDAO(accessData);
                        clinicMtReserveDAO.UpdateRegisterID(registerInfoData.Tables[0].Rows[0]["BESPEAKID"].ToString().Trim(), registerInfoData.Tables[0].Rows[0]["REGISTERID"].ToString().Trim());
                    }
                }
                        

                // AcceptChanges runs before Commit, so the returned DataSet shows no pending
                // changes. If Commit then throws, rollback happens, but the in-memory rows stay
                // accepted.
                registerInfoData.AcceptChanges();
                // Commit is the last step inside try, so reaching it means every DAO and rules
                // call above returned without throwing.
                trans.Commit();
                // The caller's DataSet instance is returned, not a copy, so the caller's own
                // reference already holds the assigned ids and stamps.
                return registerInfoData;

            }
            catch (Exception ex)
            {
                    
                // Rollback undoes the writes made since Begin. Checks that fail before Begin have
                // written nothing.
                trans.Rollback();
                // Every failure, including the insufficient balance and closed period cases,
                // reaches the caller as a LogonException that wraps the original exception.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Close runs on success and on failure. The returned DataSet stays usable after
                // the connection closes because it is held in memory.
                accessData.Close();
            }

        }

        /// <summary>
        /// 插入一个患者挂号的信息（包括挂号信息、导诊信息等）
        /// </summary>
        /// <param name="registerInfoData">挂号、导诊、处方信息等,患者信息没有结帐</param>
        /// <param name="patientInfoData">患者基本信息</param>
        /// <returns></returns>
        public DataSet insertEntityZero(DataSet registerInfoData, DataSet patientInfoData)
        {

            // This is the registration pipeline of the two-DataSet insertEntity, with three
            // visible differences: no prepaid balance check, no invoice-number assignment or
            // clearing, and ids come from UpdateRegisterIDZero. INVOICEID is therefore whatever
            // the caller supplied, and that value feeds CreatClinicBalanceInfo and the balance
            // rows. Settlement stamps, card debit, booking marks, patient update, triage queuing
            // and booking relink follow the same rules as the billed variant.
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            SingleTransaction trans = new SingleTransaction(accessData);
            try
            {
                // Here the closed-period check runs after Begin, together with the writes.
                trans.Begin();
                
                //先检查是否已经结帐
                ReckonAccountsTimeDAO rtDao = new ReckonAccountsTimeDAO(accessData);
                DateTime dtEnd = rtDao.GetEndTime(registerInfoData.Tables[0].Rows[0]["OPERATORID"].ToString(), "门诊");
                if (dtEnd > DateTime.Now)
                {
                    throw new Exception("该时间段已经结帐，不能再挂号，请重试!");
                }
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);

                // Settlement stamps are set exactly as in the billed variant, although this method
                // does no invoice numbering.
                foreach (DataRow dr in registerInfoData.Tables[0].Rows)
                {
                    //三期添加的
                    dr["BALANCESTATE"] = 1;
                    dr["BALANCEDATE"] = DateTime.Now;
                    dr["BALANCEOPERATOR"] = dr["OPERATORID"];
                    dr["INVOICEDATE"] = DateTime.Now;
                    dr["INVOICEOPERATOR"] = dr["OPERATORID"];
                }

                // UpdateRegisterIDZero takes the place of UpdateRegisterID in the other variants.
                // The REGISTERID read later for queue rows and booking relinks is whatever this
                // call leaves in the rows.
                registerInfoDAO.UpdateRegisterIDZero(accessData, registerInfoData);
                registerInfoDAO.UpdateDiagnoseID(registerInfoData, patientInfoData);
                registerInfoDAO.insertEntity(registerInfoData);
                
                // The balance rows take INVOICEID as supplied by the caller, because this variant
                // neither assigns nor clears invoice numbers.
                ClinicBalanceData clinicbalanceData = (ClinicBalanceData)CreatClinicBalanceInfo(registerInfoData);
                ClinicBalanceRules balanceRules = new ClinicBalanceRules();
                
                balanceRules.insertEntity(clinicbalanceData, accessData, DateTime.Now);
                // The prepaid debit is computed from the balance rows just saved, in the same way
                // as in the billed variant.
                if (clinicbalanceData.Tables[0].Select("BALANCEMODE = '预交金' AND ISSTOREDCARD = 1").Length > 0)
                {
                    decimal totalMoney = Convert.ToDecimal(clinicbalanceData.Tables[0].Compute("SUM(MONEY)", "BALANCEMODE = '预交金'"));
                    CardSavingRules ksaving = new CardSavingRules();
                    ksaving.InsertByBalance(accessData, registerInfoData.Tables[0].Rows[0]["DIAGNOSEID"].ToString(), totalMoney * -1, "结算", registerInfoData.Tables[0].Rows[0]["OPERATORID"].ToString(), DateTime.Now);
                }


                //检查是否为预约病人需要修改预约状态
                BespeakRegisterDAO bespeakDAO = new BespeakRegisterDAO(accessData);
                foreach (DataRow dr in registerInfoData.Tables[0].Rows)
                {
                    if ("" != dr["BESPEAKID"].ToString().Trim())
                    {
                        bespeakDAO.UpdateUseMark(dr["BESPEAKID"].ToString());
                    }
                }
                //更改患者基本信息
                PatientInfoDAO patientInfo = new PatientInfoDAO(accessData);
                patientInfo.updateEntity(patientInfoData);
                //判断病人是否需要分诊，如果需要则生成记录插入分诊表
                if (registerInfoData.Tables[0].Rows[0]["CHARGEMARK"].ToString().Trim() != "1")//是否为医生排挂
                {
                    if ("1" == Sylatro.Framework.Common.SystemInfo.SystemConfigs["是否启用分诊管理"].DefaultValue)
                    {
                        SchedulData before = new SchedulData();
                        T_EXAMINEDAO examDAO = new T_EXAMINEDAO(accessData);
                        OfficeDAO officeDAO = new OfficeDAO(accessData);
                        foreach (DataRow dr in registerInfoData.Tables[0].Rows)
                        {
                            
                            DataRow newRow = before.Tables[0].NewRow();
                            newRow["COORDINATORID"] = MaxSerialNo.GetMaxSerialNo(accessData, "F_SCHEDUL").PadLeft(10, '0');
                            newRow["DIAGNOSEID"] = dr["DIAGNOSEID"];
                            newRow["OFFICEID"] = dr["REGISTEROFFICEID"];
                            newRow["REGISTERID"] = dr["REGISTERID"];
                            newRow["SCHEDULTYPE"] = "挂号";
                            if (registerInfoData.Tables[0].Rows[0]["DOCTORID"].ToString() != "-1")
                            {
                                newRow["EXAMINENAME"] = examDAO.FindExambyUserID(dr["DOCTORID"].ToString()).Tables[0].Rows[0]["EXAMINENAME"].ToString();
                                newRow["REGISTERCLASS"] = "专家";
                            }
                            else
                            {
                                newRow["EXAMINENAME"] = "";
                                newRow["REGISTERCLASS"] = "科室";
                            }
                            newRow["DOCTORID"] = dr["DOCTORID"];
                            newRow["CALLDOCTORID"] = DBNull.Value;
                            newRow["CALLFINISH"] = DBNull.Value;
                            newRow["CALLTIME"] = dr["EXECDATE"];
                            newRow["OPERATORID"] = dr["OPERATORID"];
                            newRow["PRIORITY"] = string.Empty;
                            newRow["QUEUEDATE"] = DateTime.Now.Date;
                            newRow["QUEUESTATE"] = "等待";
                            newRow["QUEUETIME"] = DateTime.Now;
                            newRow["CANCELMARK"] = 0;
                            newRow["WORKTYPE"] = dr["WORKTYPE"];
                            before.Tables[0].Rows.Add(newRow);
                        }
                        SchedulDAO schedulDAO = new SchedulDAO(accessData);

                        // This variant uses the one-argument QueueIn overload. The booking-aware
                        // variants pass a bool, and the consultation case of insertEntity(DataSet,
                        // bool) passes 2.
                        schedulDAO.QueueIn(before);

                        for (int i = 0; i < registerInfoData.Tables[0].Rows.Count; i++)
                        {
                            if (registerInfoData.Tables[0].Rows[i]["REGISTERID"].ToString() == before.Tables[0].Rows[i]["REGISTERID"].ToString())
                            {
                                registerInfoData.Tables[0].Rows[i]["QUEUEID"] = before.Tables[0].Rows[i]["QUEUEID"];
                            }
                        }
                    }
                }
                else
                {
                    //如果医生排挂，而该病人有预约信息，则要相应地修改预约的挂号号
                    if (registerInfoData.Tables[0].Rows[0]["BESPEAKID"].ToString().Trim() != string.Empty)
                    {
                        // The booking relink works as in the billed variant and is likewise keyed
                        // on row 0 alone.
                        F_DIAGNOSEDAO fDiagnoseDAO = new F_DIAGNOSEDAO(accessData);
                        fDiagnoseDAO.UpdateRegisterID(registerInfoData.Tables[0].Rows[0]["BESPEAKID"].ToString().Trim(), registerInfoData.Tables[0].Rows[0]["REGISTERID"].ToString().Trim());
                        SchedulDAO schedulDAO = new SchedulDAO(accessData);
                        schedulDAO.UpdateRegisterID(registerInfoData.Tables[0].Rows[0]["BESPEAKID"].ToString().Trim(), registerInfoData.Tables[0].Rows[0]["REGISTERID"].ToString().Trim());
                        ClinicPhysicianRecipeDAO clinicPhysicianRecipeDAO = new ClinicPhysicianRecipeDAO(accessData);
                        clinicPhysicianRecipeDAO.UpdateRegisterID(registerInfoData.Tables[0].Rows[0]["BESPEAKID"].ToString().Trim(), registerInfoData.Tables[0].Rows[0]["REGISTERID"].ToString().Trim());
                        ClinicBriefemrDAO clinicBriefemrDAO = new ClinicBriefemrDAO(accessData);
                        clinicBriefemrDAO.UpdateRegisterID(registerInfoData.Tables[0].Rows[0]["BESPEAKID"].ToString().Trim(), registerInfoData.Tables[0].Rows[0]["REGISTERID"].ToString().Trim());
                        CChecklistsDAO cCheckListDAO = new CChecklistsDAO(accessData);
                        cCheckListDAO.UpdateRegisterID(registerInfoData.Tables[0].Rows[0]["BESPEAKID"].ToString().Trim(), registerInfoData.Tables[0].Rows[0]["REGISTERID"].ToString().Trim());
                        CLaboratoryreportDAO cLaboratoryreportDAO = new CLaboratoryreportDAO(accessData);
                        cLaboratoryreportDAO.UpdateRegisterID(registerInfoData.Tables[0].Rows[0]["BESPEAKID"].ToString().Trim(), registerInfoData.Tables[0].Rows[0]["REGISTERID"].ToString().Trim());
                        CLINICMtReserveDAO clinicMtReserveDAO = new CLINICMtReserveDAO(accessData);
                        clinicMtReserveDAO.UpdateRegisterID(registerInfoData.Tables[0].Rows[0]["BESPEAKID"].ToString().Trim(), registerInfoData.Tables[0].Rows[0]["REGISTERID"].ToString().Trim());
                    }
                }
                

                // AcceptChanges marks the QUEUEID edits and the stamped fields as unchanged before
                // the DataSet is returned.
                registerInfoData.AcceptChanges();
                trans.Commit();
                return registerInfoData;

            }
            catch (Exception ex)
            {

                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }

        }

        /// <summary>
        /// 插入一个患者挂号的信息（包括挂号信息、导诊信息等）
        /// </summary>
        /// <param name="registerInfoData">挂号、导诊、处方信息等,患者信息没有</param>
        /// <returns></returns>
        public DataSet insertEntity(DataSet registerInfoData,bool isusedCDoc)
        {
            // This lighter registration path takes no patient DataSet. It does no invoice handling
            // and sets no settlement stamps, writes no balance rows or card entry, and does no
            // patient update. It assigns ids, inserts, marks bookings as used and, when triage is
            // on, builds queue rows. isusedCDoc makes new queue rows start in state 就诊 and selects
            // the QueueIn overload that takes 2. CHARGEMARK is not tested, so no booking relink
            // happens here.
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            //开启事务
            SingleTransaction theTransaction = new SingleTransaction(accessData);
            try
            {
                // The prepaid sufficiency check still runs for BALANCEMARK "2", although this path
                // writes no balance rows and no card entry afterwards.
                if (registerInfoData.Tables[0].Rows[0]["BALANCEMARK"].ToString().Trim() == "2")//从his2.0起不产生这类发票
                {
                    decimal totalMoney = Convert.ToDecimal(registerInfoData.Tables[0].Compute("SUM(REGISTERFEE) + SUM(EXAMINEMONEY) + SUM(CASECOST) + SUM(CHECKFEE) + SUM(BESPEAKMONEY)", ""));
                    CardAuthorizationRules cAccountrules = new CardAuthorizationRules();
                    decimal accountBalance = cAccountrules.FindCardBalance(registerInfoData.Tables[0].Rows[0]["DIAGNOSEID"].ToString(), accessData);

                    if (new decimal(0) > accountBalance - totalMoney)
                    {
                        throw new LogonException("预交金余额不足！");
                    }
                
                }
                //先检查是否已经结帐
                ReckonAccountsTimeDAO rtDao = new ReckonAccountsTimeDAO(accessData);
                DateTime dtEnd = rtDao.GetEndTime(registerInfoData.Tables[0].Rows[0]["OPERATORID"].ToString(), "门诊");
                if (dtEnd > DateTime.Now)
                {
                    throw new Exception("该时间段已经结帐，不能再挂号，请重试!");
                }

                // The balance and closed-period checks both run before Begin here, so only the
                // writes are transactional.
                theTransaction.Begin();
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                // There is no UpdateDiagnoseID call here, so DIAGNOSEID must already be in the
                // rows, and the queue rows copy it as it is.
                registerInfoDAO.UpdateRegisterID(accessData, registerInfoData);
                registerInfoDAO.insertEntity(registerInfoData);
                //检查是否为预约病人需要修改预约状态
                BespeakRegisterDAO bespeakDAO = new BespeakRegisterDAO(accessData);
                foreach (DataRow dr in registerInfoData.Tables[0].Rows)
                {
                    if ("" != dr["BESPEAKID"].ToString().Trim())
                    {
                        bespeakDAO.UpdateUseMark(dr["BESPEAKID"].ToString());
                    }
                }
                //判断病人是否需要分诊，如果需要则生成记录插入分诊表
                if ("1" == Sylatro.Framework.Common.SystemInfo.SystemConfigs["是否启用分诊管理"].DefaultValue)
                {
                    // Unlike the two-DataSet variant, CHARGEMARK is not tested here, so queue rows
                    // are built whenever triage is on.
                    SchedulData before = new SchedulData();
                    T_EXAMINEDAO examDAO = new T_EXAMINEDAO(accessData);
                    OfficeDAO officeDAO = new OfficeDAO(accessData);
                    foreach (DataRow dr in registerInfoData.Tables[0].Rows)
                    {
                        DataRow newRow = before.Tables[0].NewRow();
                        newRow["COORDINATORID"] = MaxSerialNo.GetMaxSerialNo(accessData, "F_SCHEDUL").PadLeft(10, '0');
                        newRow["DIAGNOSEID"] = dr["DIAGNOSEID"];
                        newRow["OFFICEID"] = dr["REGISTEROFFICEID"];
                        newRow["REGISTERID"] = dr["REGISTERID"];
                        newRow["SCHEDULTYPE"] = "挂号";
                        if (registerInfoData.Tables[0].Rows[0]["DOCTORID"].ToString() != "-1")
                        {
                            newRow["EXAMINENAME"] = examDAO.FindExambyUserID(dr["DOCTORID"].ToString()).Tables[0].Rows[0]["EXAMINENAME"].ToString();
                            newRow["REGISTERCLASS"] = "专家";
                        }
                        else
                        {
                            newRow["EXAMINENAME"] = "";
                            newRow["REGISTERCLASS"] = "科室";
                        }
                        newRow["DOCTORID"] = dr["DOCTORID"];
                        newRow["CALLDOCTORID"] = DBNull.Value;
                        newRow["CALLFINISH"] = DBNull.Value;
                        newRow["CALLTIME"] = dr["EXECDATE"];
                        newRow["OPERATORID"] = dr["OPERATORID"];
                        newRow["PRIORITY"] = string.Empty;
                        newRow["QUEUEDATE"] = DateTime.Now.Date;
                        // With isusedCDoc true, new rows start as 就诊 rather than 等待, and QueueIn
                        // below receives the extra argument 2.
                        newRow["QUEUESTATE"] = isusedCDoc ? "就诊" : "等待";
                        newRow["QUEUETIME"] = DateTime.Now;
                        newRow["CANCELMARK"] = 0;
                        newRow["WORKTYPE"] = dr["WORKTYPE"];
                         
                        before.Tables[0].Rows.Add(newRow);
                    }
                    SchedulDAO schedulDAO = new SchedulDAO(accessData);
                    // Only the consultation case calls the overload with 2. Otherwise the plain
                    // overload runs, as in insertEntity(DataSet, DataSet).
                    if (isusedCDoc)  schedulDAO.QueueIn(before, 2);
                    else  schedulDAO.QueueIn(before);

                    for (int i = 0; i < registerInfoData.Tables[0].Rows.Count; i++)
                    {
                        if (registerInfoData.Tables[0].Rows[i]["REGISTERID"].ToString() == before.Tables[0].Rows[i]["REGISTERID"].ToString())
                        {
                            registerInfoData.Tables[0].Rows[i]["QUEUEID"] = before.Tables[0].Rows[i]["QUEUEID"];
                        }
                    }
                }

                registerInfoData.AcceptChanges();
                theTransaction.Commit();
                return registerInfoData;

            }
            catch (Exception ex)
            {

                theTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }

        }
        /// <summary>
        /// 插入一个患者挂号的信息（包括挂号信息、导诊信息等）
        /// </summary>
        /// <param name="registerInfoData">挂号、导诊、处方信息等,患者信息没有</param>
        /// <returns></returns>
        public DataSet insertEntity(DataSet registerInfoData)
        {
            // This delegates with isusedCDoc set to false, so queue rows start as 等待 and the
            // single-argument QueueIn is used.
            return insertEntity(registerInfoData, false);
        }
        /// <summary>
        /// 插入一个患者挂号特殊号源的信息（包括挂号信息、导诊信息等）
        /// </summary>
        /// <param name="registerInfoData">挂号、导诊、处方信息等,患者信息没有</param>
        /// <param name="patientInfoData">患者基本信息</param>
        /// <returns></returns>
        public DataSet insertSpecialEntity(DataSet registerInfoData, DataSet patientInfoData)
        {
            // Special-source registration with billing. It follows the two-DataSet insertEntity
            // step for step: balance check, Begin, period check, invoices, stamps, ids, insert,
            // balance rows, card debit, booking marks and patient update. It differs in three
            // ways. CHARGEMARK is not consulted, so queue rows are built whenever triage is on and
            // no booking relink happens. EXAMINENAME is looked up by each row's own doctor. Queue
            // rows go through QueueInSpecial.
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            //开启事务
            SingleTransaction theTransaction = new SingleTransaction(accessData);
            try
            {
                if (registerInfoData.Tables[0].Rows[0]["BALANCEMARK"].ToString().Trim() == "2")//从his2.0起不产生这类发票
                {
                    decimal totalMoney = Convert.ToDecimal(registerInfoData.Tables[0].Compute("SUM(REGISTERFEE) + SUM(EXAMINEMONEY) + SUM(CASECOST) + SUM(CHECKFEE) + SUM(BESPEAKMONEY)", ""));
                    CardAuthorizationRules cAccountrules = new CardAuthorizationRules();
                    decimal accountBalance = cAccountrules.FindCardBalance(registerInfoData.Tables[0].Rows[0]["DIAGNOSEID"].ToString(), accessData);

                    if (new decimal(0) > accountBalance - totalMoney )
                    {
                        throw new LogonException("预交金余额不足！");
                    }
                
                }

                // The order here is the balance check, then Begin, then the closed-period check,
                // the same order as the two-DataSet insertEntity.
                theTransaction.Begin();

                //先检查是否已经结帐
                ReckonAccountsTimeDAO rtDao = new ReckonAccountsTimeDAO(accessData);
                DateTime dtEnd = rtDao.GetEndTime(registerInfoData.Tables[0].Rows[0]["OPERATORID"].ToString(), "门诊");
                if (dtEnd > DateTime.Now)
                {
                    throw new Exception("该时间段已经结帐，不能再挂号，请重试!");
                }
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);

                if (Sylatro.Framework.Common.SystemInfo.SystemConfigs["门急诊挂号是否使用发票管理"].DefaultValue == "0")
                {
                    if (Sylatro.Framework.Common.SystemInfo.SystemConfigs["挂号、门诊发票是否使用同一号段"].DefaultValue == "1")
                    {
                        registerInfoDAO.UpdateInvoiceID(registerInfoData, 1);
                    }
                    if (Sylatro.Framework.Common.SystemInfo.SystemConfigs["挂号、门诊发票是否使用同一号段"].DefaultValue == "0")
                    {
                        registerInfoDAO.UpdateInvoiceID(registerInfoData, 0);
                    }
                }

                if (Sylatro.Framework.Common.SystemInfo.SystemConfigs["门急诊挂号是否使用发票管理"].DefaultValue == "1")
                {
                    foreach (DataRow dr in registerInfoData.Tables[0].Rows)
                    {
                        dr["INVOICEID"] = String.Empty;
                    }
                }

                foreach (DataRow dr in registerInfoData.Tables[0].Rows)
                {
                    //三期添加的
                    dr["BALANCESTATE"] = 1;
                    dr["BALANCEDATE"] = DateTime.Now;
                    dr["BALANCEOPERATOR"] = dr["OPERATORID"];
                    dr["INVOICEDATE"] = DateTime.Now;
                    dr["INVOICEOPERATOR"] = dr["OPERATORID"];
                }

                // The ids, patient id and insert come in the same order as in
                // insertEntity(DataSet, DataSet), and the balance rows and card debit follow in
                // the same way.
                registerInfoDAO.UpdateRegisterID(accessData, registerInfoData);
                registerInfoDAO.UpdateDiagnoseID(registerInfoData, patientInfoData);
                registerInfoDAO.insertEntity(registerInfoData);
                ClinicBalanceData clinicbalanceData = (ClinicBalanceData)CreatClinicBalanceInfo(registerInfoData);
                ClinicBalanceRules balanceRules = new ClinicBalanceRules();

                balanceRules.insertEntity(clinicbalanceData, accessData, DateTime.Now);
                if (clinicbalanceData.Tables[0].Select("BALANCEMODE = '预交金' AND ISSTOREDCARD = 1").Length > 0)
                {
                    decimal totalMoney = Convert.ToDecimal(clinicbalanceData.Tables[0].Compute("SUM(MONEY)", "BALANCEMODE = '预交金'"));
                    CardSavingRules ksaving = new CardSavingRules();
                    ksaving.InsertByBalance(accessData, registerInfoData.Tables[0].Rows[0]["DIAGNOSEID"].ToString(), totalMoney * -1, "结算", registerInfoData.Tables[0].Rows[0]["OPERATORID"].ToString(), DateTime.Now);
                }

                //检查是否为预约病人需要修改预约状态
                BespeakRegisterDAO bespeakDAO = new BespeakRegisterDAO(accessData);
                foreach (DataRow dr in registerInfoData.Tables[0].Rows)
                {
                    if ("" != dr["BESPEAKID"].ToString().Trim())
                    {
                        bespeakDAO.UpdateUseMark(dr["BESPEAKID"].ToString());
                    }
                }
                //更改患者基本信息
                PatientInfoDAO patientInfo = new PatientInfoDAO(accessData);
                patientInfo.updateEntity(patientInfoData);

                //判断病人是否需要分诊，如果需要则生成记录插入分诊表
                if ("1" == Sylatro.Framework.Common.SystemInfo.SystemConfigs["是否启用分诊管理"].DefaultValue)
                {
                    // CHARGEMARK is not consulted here, so a doctor-scheduled row is queued like
                    // any other.
                    SchedulData before = new SchedulData();
                    T_EXAMINEDAO examDAO = new T_EXAMINEDAO(accessData);
                    OfficeDAO officeDAO = new OfficeDAO(accessData);
                    foreach (DataRow dr in registerInfoData.Tables[0].Rows)
                    {
                        DataRow newRow = before.Tables[0].NewRow();
                        newRow["COORDINATORID"] = MaxSerialNo.GetMaxSerialNo(accessData, "F_SCHEDUL").PadLeft(10, '0');
                        newRow["DIAGNOSEID"] = dr["DIAGNOSEID"];
                        newRow["OFFICEID"] = dr["REGISTEROFFICEID"];
                        newRow["REGISTERID"] = dr["REGISTERID"];
                        // Here the exam name is looked up for every row whose DOCTORID is not
                        // "-1". A doctor with no exam record makes the registration fail.
                        newRow["EXAMINENAME"] = dr["DOCTORID"].ToString() != "-1" ? examDAO.FindExambyUserID(dr["DOCTORID"].ToString()).Tables[0].Rows[0]["EXAMINENAME"].ToString() : "";
                        newRow["SCHEDULTYPE"] = "挂号";
                        // REGISTERCLASS still follows row 0's doctor, so a row's exam name and its
                        // class can be decided by different rows.
                        if (registerInfoData.Tables[0].Rows[0]["DOCTORID"].ToString() != "-1")
                        {
                            newRow["REGISTERCLASS"] = "专家";
                        }
                        else
                        {
                            newRow["REGISTERCLASS"] = "科室";
                        }
                        newRow["DOCTORID"] = dr["DOCTORID"];
                        newRow["CALLDOCTORID"] = DBNull.Value;
                        newRow["CALLFINISH"] = DBNull.Value;
                        newRow["CALLTIME"] = dr["EXECDATE"];
                        newRow["OPERATORID"] = dr["OPERATORID"];
                        newRow["PRIORITY"] = string.Empty;
                        newRow["QUEUEDATE"] = DateTime.Now.Date;
                        newRow["QUEUESTATE"] = "等待";
                        newRow["QUEUETIME"] = DateTime.Now;
                        newRow["CANCELMARK"] = 0;
                        newRow["WORKTYPE"] = dr["WORKTYPE"];
                        before.Tables[0].Rows.Add(newRow);
                    }
                    SchedulDAO schedulDAO = new SchedulDAO(accessData);
                    // QueueInSpecial receives the built rows in place of QueueIn. QUEUEID is still
                    // read back from before by position.
                    schedulDAO.QueueInSpecial(before);

                    for (int i = 0; i < registerInfoData.Tables[0].Rows.Count; i++)
                    {
                        if (registerInfoData.Tables[0].Rows[i]["REGISTERID"].ToString() == before.Tables[0].Rows[i]["REGISTERID"].ToString())
                        {
                            registerInfoData.Tables[0].Rows[i]["QUEUEID"] = before.Tables[0].Rows[i]["QUEUEID"];
                        }
                    }
                }

                registerInfoData.AcceptChanges();
                theTransaction.Commit();
                return registerInfoData;

            }
            catch (Exception ex)
            {

                theTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }

        }
        /// <summary>
        /// 插入一个患者挂号特殊号源的信息（包括挂号信息、导诊信息等）
        /// </summary>
        /// <param name="registerInfoData">挂号、导诊、处方信息等,患者信息没有直接保存</param>
        /// <returns></returns>
        public DataSet insertSpecialEntity(DataSet registerInfoData)
        {
            // Special-source path without patient data. Like insertEntity(DataSet, bool), it does
            // no invoice handling, sets no settlement stamps, writes no balance rows or card
            // entry, and does no patient update. It checks the prepaid balance before Begin and
            // the closed period after it. Queue rows go through QueueInSpecial, with the exam name
            // per row and the class by row 0.
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            //开启事务
            SingleTransaction theTransaction = new SingleTransaction(accessData);
            try
            {
                if (registerInfoData.Tables[0].Rows[0]["BALANCEMARK"].ToString().Trim() == "2")//从his2.0起不产生这类发票
                {
                    decimal totalMoney = Convert.ToDecimal(registerInfoData.Tables[0].Compute("SUM(REGISTERFEE) + SUM(EXAMINEMONEY) + SUM(CASECOST) + SUM(CHECKFEE) + SUM(BESPEAKMONEY)", ""));
                    CardAuthorizationRules cAccountrules = new CardAuthorizationRules();
                    decimal accountBalance = cAccountrules.FindCardBalance(registerInfoData.Tables[0].Rows[0]["DIAGNOSEID"].ToString(), accessData);

                    if (new decimal(0) > accountBalance - totalMoney)
                    {
                        throw new LogonException("预交金余额不足！");
                    }
               
                }

                // Begin comes before the closed-period check here, as in the two-argument special
                // variant and unlike insertEntity(DataSet, bool).
                theTransaction.Begin();
                //先检查是否已经结帐
                ReckonAccountsTimeDAO rtDao = new ReckonAccountsTimeDAO(accessData);
                DateTime dtEnd = rtDao.GetEndTime(registerInfoData.Tables[0].Rows[0]["OPERATORID"].ToString(), "门诊");
                if (dtEnd > DateTime.Now)
                {
                    throw new Exception("该时间段已经结帐，不能再挂号，请重试!");
                }
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                // Only ids are assigned before the insert, so DIAGNOSEID, INVOICEID and the
                // settlement fields are stored as the caller supplied them.
                registerInfoDAO.UpdateRegisterID(accessData, registerInfoData);
                registerInfoDAO.insertEntity(registerInfoData);
                //检查是否为预约病人需要修改预约状态
                BespeakRegisterDAO bespeakDAO = new BespeakRegisterDAO(accessData);
                foreach (DataRow dr in registerInfoData.Tables[0].Rows)
                {
                    if ("" != dr["BESPEAKID"].ToString().Trim())
                    {
                        bespeakDAO.UpdateUseMark(dr["BESPEAKID"].ToString());
                    }
                }
                //判断病人是否需要分诊，如果需要则生成记录插入分诊表
                if ("1" == Sylatro.Framework.Common.SystemInfo.SystemConfigs["是否启用分诊管理"].DefaultValue)
                {
                    SchedulData before = new SchedulData();
                    T_EXAMINEDAO examDAO = new T_EXAMINEDAO(accessData);
                    OfficeDAO officeDAO = new OfficeDAO(accessData);
                    foreach (DataRow dr in registerInfoData.Tables[0].Rows)
                    {
                        DataRow newRow = before.Tables[0].NewRow();
                        newRow["COORDINATORID"] = MaxSerialNo.GetMaxSerialNo(accessData, "F_SCHEDUL").PadLeft(10, '0');
                        newRow["DIAGNOSEID"] = dr["DIAGNOSEID"];
                        newRow["OFFICEID"] = dr["REGISTEROFFICEID"];
                        newRow["REGISTERID"] = dr["REGISTERID"];
                        // The exam name is taken per row and the class by row 0, as in the
                        // two-argument special variant.
                        newRow["EXAMINENAME"] = dr["DOCTORID"].ToString() != "-1" ? examDAO.FindExambyUserID(dr["DOCTORID"].ToString()).Tables[0].Rows[0]["EXAMINENAME"].ToString() : "";
                        newRow["SCHEDULTYPE"] = "挂号";
                        if (registerInfoData.Tables[0].Rows[0]["DOCTORID"].ToString() != "-1")
                        {
                            newRow["REGISTERCLASS"] = "专家";
                        }
                        else
                        {
                            newRow["REGISTERCLASS"] = "科室";
                        }
                        newRow["DOCTORID"] = dr["DOCTORID"];
                        newRow["CALLDOCTORID"] = DBNull.Value;
                        newRow["CALLFINISH"] = DBNull.Value;
                        newRow["CALLTIME"] = dr["EXECDATE"];
                        newRow["OPERATORID"] = dr["OPERATORID"];
                        newRow["PRIORITY"] = string.Empty;
                        newRow["QUEUEDATE"] = DateTime.Now.Date;
                        newRow["QUEUESTATE"] = "等待";
                        newRow["QUEUETIME"] = DateTime.Now;
                        newRow["CANCELMARK"] = 0;
                        newRow["WORKTYPE"] = dr["WORKTYPE"];
                        before.Tables[0].Rows.Add(newRow);
                    }
                    SchedulDAO schedulDAO = new SchedulDAO(accessData);
                    schedulDAO.QueueInSpecial(before);

                    for (int i = 0; i < registerInfoData.Tables[0].Rows.Count; i++)
                    {
                        if (registerInfoData.Tables[0].Rows[i]["REGISTERID"].ToString() == before.Tables[0].Rows[i]["REGISTERID"].ToString())
                        {
                            registerInfoData.Tables[0].Rows[i]["QUEUEID"] = before.Tables[0].Rows[i]["QUEUEID"];
                        }
                    }
                }

                registerInfoData.AcceptChanges();
                theTransaction.Commit();
                return registerInfoData;

            }
            catch (Exception ex)
            {

                theTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }

        }
        /// <summary>
        /// 插入一个患者的预约挂号的信息（包括挂号信息、导诊信息等）
        /// </summary>
        /// <param name="registerInfoData">挂号、导诊、处方信息等,患者信息没有</param>
        /// <param name="patientInfoData">患者基本信息</param>
        /// <returns></returns>
        public DataSet insertEntityZj(DataSet registerInfoData, DataSet patientInfoData)
        {
            // Booking-aware registration with billing. It runs the same invoice, stamp, id,
            // insert, balance-row and card-debit steps as the two-DataSet insertEntity. Only row
            // 0's booking is used: it is marked used, its booked arrangement count goes up through
            // UpdateBespeakRegistAmount, QueueIn is told a booking was used, and BESPEAKDATE is
            // copied from the booking onto every row afterwards. CHARGEMARK is not tested, and
            // both checks run before Begin.
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            //开启事务
            SingleTransaction theTransaction = new SingleTransaction(accessData);
            try
            {
                if (registerInfoData.Tables[0].Rows[0]["BALANCEMARK"].ToString().Trim() == "2")//从his2.0起不产生这类发票
                {
                    decimal totalMoney = Convert.ToDecimal(registerInfoData.Tables[0].Compute("SUM(REGISTERFEE) + SUM(EXAMINEMONEY) + SUM(CASECOST) + SUM(CHECKFEE) + SUM(BESPEAKMONEY)", ""));
                    CardAuthorizationRules cAccountrules = new CardAuthorizationRules();
                    decimal accountBalance = cAccountrules.FindCardBalance(registerInfoData.Tables[0].Rows[0]["DIAGNOSEID"].ToString(), accessData);

                    if (new decimal(0) > accountBalance - totalMoney )
                    {
                        throw new LogonException("预交金余额不足！");
                    }
                
                }
                //先检查是否已经结帐
                ReckonAccountsTimeDAO rtDao = new ReckonAccountsTimeDAO(accessData);
                // In this variant both the balance check and this period check come before Begin.
                DateTime dtEnd = rtDao.GetEndTime(registerInfoData.Tables[0].Rows[0]["OPERATORID"].ToString(), "门诊");
                if (dtEnd > DateTime.Now)
                {
                    throw new Exception("该时间段已经结帐，不能再挂号，请重试!");
                }

                theTransaction.Begin();

                
                if (Sylatro.Framework.Common.SystemInfo.SystemConfigs["门急诊挂号是否使用发票管理"].DefaultValue == "0")
                {
                    if (Sylatro.Framework.Common.SystemInfo.SystemConfigs["挂号、门诊发票是否使用同一号段"].DefaultValue == "1")
                    {
                        // A DAO is created inside each branch just for the invoice call. The main
                        // DAO below is a separate instance on the same connection.
                        RegisterInfoDAO registerInfoDAO1 = new RegisterInfoDAO(accessData);
                        registerInfoDAO1.UpdateInvoiceID(registerInfoData, 1);
                    }
                    if (Sylatro.Framework.Common.SystemInfo.SystemConfigs["挂号、门诊发票是否使用同一号段"].DefaultValue == "0")
                    {
                        RegisterInfoDAO registerInfoDAO1 = new RegisterInfoDAO(accessData);
                        registerInfoDAO1.UpdateInvoiceID(registerInfoData, 0);
                    }
                }


                if (Sylatro.Framework.Common.SystemInfo.SystemConfigs["门急诊挂号是否使用发票管理"].DefaultValue == "1")
                {
                    foreach (DataRow dr in registerInfoData.Tables[0].Rows)
                    {
                        dr["INVOICEID"] = String.Empty;
                    }
                }




                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);

                foreach (DataRow dr in registerInfoData.Tables[0].Rows)
                {
                    //三期添加的
                    dr["BALANCESTATE"] = 1;
                    dr["BALANCEDATE"] = DateTime.Now;
                    dr["BALANCEOPERATOR"] = dr["OPERATORID"];
                    dr["INVOICEDATE"] = DateTime.Now;
                    dr["INVOICEOPERATOR"] = dr["OPERATORID"];
                }

                registerInfoDAO.UpdateRegisterID(accessData, registerInfoData);
                registerInfoDAO.UpdateDiagnoseID(registerInfoData, patientInfoData);
                registerInfoDAO.insertEntity(registerInfoData);
                ClinicBalanceData clinicbalanceData = (ClinicBalanceData)CreatClinicBalanceInfo(registerInfoData);
                ClinicBalanceRules balanceRules = new ClinicBalanceRules();
              
                balanceRules.insertEntity(clinicbalanceData, accessData, DateTime.Now);
                if (clinicbalanceData.Tables[0].Select("BALANCEMODE = '预交金' AND ISSTOREDCARD = 1").Length > 0)
                {
                    decimal totalMoney = Convert.ToDecimal(clinicbalanceData.Tables[0].Compute("SUM(MONEY)", "BALANCEMODE = '预交金'"));
                    CardSavingRules ksaving = new CardSavingRules();
                    ksaving.InsertByBalance(accessData, registerInfoData.Tables[0].Rows[0]["DIAGNOSEID"].ToString(), totalMoney * -1, "结算", registerInfoData.Tables[0].Rows[0]["OPERATORID"].ToString(), DateTime.Now);
                }

                //检查是否为预约病人需要修改预约状态
                BespeakRegisterDAO bespeakDAO = new BespeakRegisterDAO(accessData);

                // isUpdateExamCount tells QueueIn whether the patient came from a booking, so the
                // booked count can be treated separately from walk-ins.
                bool isUpdateExamCount = false;
                // reRow stays null for a walk-in registration. The BESPEAKDATE copy after queuing
                // tests it.
                DataRow reRow = null;
                DataSet reDs = null;
                // Only row 0 is examined for a booking, so a booking id on a later row is neither
                // marked used nor counted here.
                DataRow examRow = registerInfoData.Tables[0].Rows[0];
                ArranageRecordDAO arranageDAO = new ArranageRecordDAO(accessData);

                if ("" != examRow["BESPEAKID"].ToString().Trim())
                {
                    isUpdateExamCount = true;
                    bespeakDAO.UpdateUseMark(examRow["BESPEAKID"].ToString());
                    reDs = bespeakDAO.FindAll(examRow["BESPEAKID"].ToString());
                    // A booking id with no booking row makes this throw, which rolls back the
                    // registration.
                    reRow = reDs.Tables[0].Rows[0];
     

                    // The booked arrangement's count goes up by one for the booking's office,
                    // doctor and date, with row 0's WORKTYPE as the shift. A null BESPEAKDATE
                    // makes Convert.ToDateTime throw, and everything rolls back.
                    arranageDAO.UpdateBespeakRegistAmount(reRow["BESPEAKOFFICEID"].ToString(), reRow["BESPEAKDOCTORID"].ToString(), Convert.ToDateTime(reRow["BESPEAKDATE"]), 1, examRow["WORKTYPE"].ToString());
                
                }
                //更改患者基本信息
                PatientInfoDAO patientInfo = new PatientInfoDAO(accessData);
                patientInfo.updateEntity(patientInfoData);

                //判断病人是否需要分诊，如果需要则生成记录插入分诊表
                if ("1" == Sylatro.Framework.Common.SystemInfo.SystemConfigs["是否启用分诊管理"].DefaultValue)
                {
                    SchedulData before = new SchedulData();
                    T_EXAMINEDAO examDAO = new T_EXAMINEDAO(accessData);
                    OfficeDAO officeDAO = new OfficeDAO(accessData);
                    foreach (DataRow dr in registerInfoData.Tables[0].Rows)
                    {
                        DataRow newRow = before.Tables[0].NewRow();
                        newRow["COORDINATORID"] = MaxSerialNo.GetMaxSerialNo(accessData, "F_SCHEDUL").PadLeft(10, '0');
                        newRow["DIAGNOSEID"] = dr["DIAGNOSEID"];
                        newRow["OFFICEID"] = dr["REGISTEROFFICEID"];
                        newRow["REGISTERID"] = dr["REGISTERID"];
                        newRow["EXAMINENAME"] = dr["DOCTORID"].ToString() != "-1" ? examDAO.FindExambyUserID(dr["DOCTORID"].ToString()).Tables[0].Rows[0]["EXAMINENAME"].ToString() : "";
                        newRow["SCHEDULTYPE"] = "挂号";
                        if (registerInfoData.Tables[0].Rows[0]["DOCTORID"].ToString() != "-1")
                        {
                            newRow["REGISTERCLASS"] = "专家";
                        }
                        else
                        {
                            newRow["REGISTERCLASS"] = "科室";
                        }
                        newRow["DOCTORID"] = dr["DOCTORID"];
                        newRow["CALLDOCTORID"] = DBNull.Value;
                        newRow["CALLFINISH"] = DBNull.Value;
                        newRow["CALLTIME"] = dr["EXECDATE"];
                        newRow["OPERATORID"] = dr["OPERATORID"];
                        newRow["PRIORITY"] = string.Empty;
                        newRow["QUEUEDATE"] = DateTime.Now.Date;
                        newRow["QUEUESTATE"] = "等待";
                        newRow["QUEUETIME"] = DateTime.Now;
                        newRow["CANCELMARK"] = 0;
                        newRow["WORKTYPE"] = dr["WORKTYPE"];
                        before.Tables[0].Rows.Add(newRow);
                    }
                    SchedulDAO schedulDAO = new SchedulDAO(accessData);
                    // The bool tells QueueIn whether row 0 came from a booking. The queue rows
                    // themselves are built the same way as for a walk-in.
                    schedulDAO.QueueIn(before, isUpdateExamCount);
                    
                    for (int i = 0; i < registerInfoData.Tables[0].Rows.Count; i++)
                    {
                        if (registerInfoData.Tables[0].Rows[i]["REGISTERID"].ToString() == before.Tables[0].Rows[i]["REGISTERID"].ToString())
                        {
                            registerInfoData.Tables[0].Rows[i]["QUEUEID"] = before.Tables[0].Rows[i]["QUEUEID"];
                        }
                    }
                }

                // The booking date is copied only after queuing, so the queue rows built above do
                // not carry it.
                if (reRow != null)
                {
                    foreach(DataRow dr in registerInfoData.Tables[0].Rows)
                    {
                        // No DAO call after this point is handed registerInfoData, so the booking
                        // date reaches only the returned DataSet.
                        dr["BESPEAKDATE"] = reRow["BESPEAKDATE"];
                    }
                }

                registerInfoData.AcceptChanges();
                theTransaction.Commit();
                return registerInfoData;

            }
            catch (Exception ex)
            {

                theTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }

        }

        /// <summary>
        /// 插入一个患者的预约挂号的信息（包括挂号信息、导诊信息等）
        /// </summary>
        /// <param name="registerInfoData">挂号、导诊、处方信息等,患者信息没有保存</param>
        /// <returns></returns>
        public DataSet insertEntityZj(DataSet registerInfoData)
        {
            // Booking-aware path without patient data. It does no invoice handling and sets no
            // settlement stamps, writes no balance rows or card entry, and does no patient update.
            // It opens the transaction before the closed-period check. Otherwise row 0's booking
            // is handled as in the two-argument version: marked used, counted against the booked
            // arrangement, and its date copied onto the rows.
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            //开启事务
            SingleTransaction theTransaction = new SingleTransaction(accessData);
            try
            {
                if (registerInfoData.Tables[0].Rows[0]["BALANCEMARK"].ToString().Trim() == "2")//从his2.0起不产生这类发票
                {
                    decimal totalMoney = Convert.ToDecimal(registerInfoData.Tables[0].Compute("SUM(REGISTERFEE) + SUM(EXAMINEMONEY) + SUM(CASECOST) + SUM(CHECKFEE) + SUM(BESPEAKMONEY)", ""));
                    CardAuthorizationRules cAccountrules = new CardAuthorizationRules();
                    decimal accountBalance = cAccountrules.FindCardBalance(registerInfoData.Tables[0].Rows[0]["DIAGNOSEID"].ToString(), accessData);

                    if (new decimal(0) > accountBalance - totalMoney)
                    {
                        throw new LogonException("预交金余额不足！");
                    }
                
                }

                theTransaction.Begin();

                //先检查是否已经结帐
                ReckonAccountsTimeDAO rtDao = new ReckonAccountsTimeDAO(accessData);
                DateTime dtEnd = rtDao.GetEndTime(registerInfoData.Tables[0].Rows[0]["OPERATORID"].ToString(), "门诊");
                if (dtEnd > DateTime.Now)
                {
                    throw new Exception("该时间段已经结帐，不能再挂号，请重试!");
                }

                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                registerInfoDAO.UpdateRegisterID(accessData, registerInfoData);
                // The rows are inserted before the booking is read, so the BESPEAKDATE copy below
                // reaches only the in-memory rows and the returned DataSet.
                registerInfoDAO.insertEntity(registerInfoData);

                //检查是否为预约病人需要修改预约状态
                BespeakRegisterDAO bespeakDAO = new BespeakRegisterDAO(accessData);

                bool isUpdateExamCount = false;
                DataRow reRow = null;
                DataSet reDs = null;
                DataRow examRow = registerInfoData.Tables[0].Rows[0];
                ArranageRecordDAO arranageDAO = new ArranageRecordDAO(accessData);
                
                if ("" != examRow["BESPEAKID"].ToString().Trim())
                {
                    isUpdateExamCount = true;
                    bespeakDAO.UpdateUseMark(examRow["BESPEAKID"].ToString());
                    reDs = bespeakDAO.FindAll(examRow["BESPEAKID"].ToString());
                    // A booking id with no booking row throws here, and the catch rolls back the
                    // insert made just above.
                    reRow = reDs.Tables[0].Rows[0];
                    

                    arranageDAO.UpdateBespeakRegistAmount(reRow["BESPEAKOFFICEID"].ToString(), reRow["BESPEAKDOCTORID"].ToString(), Convert.ToDateTime(reRow["BESPEAKDATE"]), 1, examRow["WORKTYPE"].ToString());
                    foreach (DataRow dr in registerInfoData.Tables[0].Rows)
                    {
                        // The booking date is copied before the queue rows are built here, but the
                        // queue rows take no BESPEAKDATE, so this order does not change them.
                        dr["BESPEAKDATE"] = reRow["BESPEAKDATE"];
                    }
                }
                //判断病人是否需要分诊，如果需要则生成记录插入分诊表
                if ("1" == Sylatro.Framework.Common.SystemInfo.SystemConfigs["是否启用分诊管理"].DefaultValue)
                {
                    SchedulData before = new SchedulData();
                    T_EXAMINEDAO examDAO = new T_EXAMINEDAO(accessData);
                    OfficeDAO officeDAO = new OfficeDAO(accessData);
                    foreach (DataRow dr in registerInfoData.Tables[0].Rows)
                    {
                        DataRow newRow = before.Tables[0].NewRow();
                        newRow["COORDINATORID"] = MaxSerialNo.GetMaxSerialNo(accessData, "F_SCHEDUL").PadLeft(10, '0');
                        newRow["DIAGNOSEID"] = dr["DIAGNOSEID"];
                        newRow["OFFICEID"] = dr["REGISTEROFFICEID"];
                        newRow["REGISTERID"] = dr["REGISTERID"];
                        newRow["EXAMINENAME"] = dr["DOCTORID"].ToString() != "-1" ? examDAO.FindExambyUserID(dr["DOCTORID"].ToString()).Tables[0].Rows[0]["EXAMINENAME"].ToString() : "";
                        newRow["SCHEDULTYPE"] = "挂号";
                        if (registerInfoData.Tables[0].Rows[0]["DOCTORID"].ToString() != "-1")
                        {
                            newRow["REGISTERCLASS"] = "专家";
                        }
                        else
                        {
                            newRow["REGISTERCLASS"] = "科室";
                        }
                        newRow["DOCTORID"] = dr["DOCTORID"];
                        newRow["CALLDOCTORID"] = DBNull.Value;
                        newRow["CALLFINISH"] = DBNull.Value;
                        newRow["CALLTIME"] = dr["EXECDATE"];
                        newRow["OPERATORID"] = dr["OPERATORID"];
                        newRow["PRIORITY"] = string.Empty;
                        newRow["QUEUEDATE"] = DateTime.Now.Date;
                        newRow["QUEUESTATE"] = "等待";
                        newRow["QUEUETIME"] = DateTime.Now;
                        newRow["CANCELMARK"] = 0;
                        newRow["WORKTYPE"] = dr["WORKTYPE"];
                        before.Tables[0].Rows.Add(newRow);
                    }
                    SchedulDAO schedulDAO = new SchedulDAO(accessData);
                    schedulDAO.QueueIn(before, isUpdateExamCount);

                    for (int i = 0; i < registerInfoData.Tables[0].Rows.Count; i++)
                    {
                        if (registerInfoData.Tables[0].Rows[i]["REGISTERID"].ToString() == before.Tables[0].Rows[i]["REGISTERID"].ToString())
                        {
                            registerInfoData.Tables[0].Rows[i]["QUEUEID"] = before.Tables[0].Rows[i]["QUEUEID"];
                        }
                    }
                }

                registerInfoData.AcceptChanges();
                theTransaction.Commit();
                return registerInfoData;

            }
            catch (Exception ex)
            {

                theTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }

        }

        /// <summary>
        /// 更改一个患者患者挂号的信息（包括挂号信息）
        /// </summary>
        /// <param name="entityData">一个患者的挂号信息</param>
        public void updateEntity(DataSet entityData)
        {
            
            // Single-call update inside a transaction. This method does not call AcceptChanges, so
            // the caller's DataSet keeps its pending row states as far as this layer is concerned.
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            //开启事务
            SingleTransaction theTransaction = new SingleTransaction(accessData);
            // Begin runs before the try block. If it throws, the connection is never closed and
            // nothing is wrapped.
            theTransaction.Begin();

            try
            {
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                registerInfoDAO.updateEntity(entityData);
                theTransaction.Commit();

            }
            catch (Exception ex)
            {
                theTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }


        
        }
        /// <summary>
        /// 删除一个患者的挂号信息
        /// </summary>
        /// <param name="entityData">要删除的一个患者的挂号信息</param>
        public void deleteEntity(DataSet entityData)
        {
            // Same shape as updateEntity: one DAO call between Begin and Commit, with Begin
            // outside the try and no AcceptChanges in this method.
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            //开启事务
            SingleTransaction theTransaction = new SingleTransaction(accessData);
            theTransaction.Begin();
            try
            {
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                registerInfoDAO.deleteEntity(entityData);
                theTransaction.Commit();

            }
            catch (Exception ex)
            {
                theTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }

        }

        /// <summary>
        /// 根据主键查找患者的某次挂号信息
        /// </summary>
        /// <param name="strKeyValue">主键值数组</param>
        /// <returns>患者挂号信息数据集</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Read-only key lookup with no transaction. strKeyValue is an object and goes to the
            // DAO unchanged.
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                // Returning from inside try still runs the finally, so the connection closes after
                // the DataSet has been produced.
                return registerInfoDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }

        }
        /// <summary>
        /// 获取结帐时间
        /// </summary>
        /// <param name="settleType">结帐类型</param>
        /// <returns></returns>
        private DateTime GetSettleTime(string settleType)
        {
            // This combines today's date with the configured settlement time of day. The inpatient
            // time is used for "住院" and the outpatient time for anything else.
            DateTime result;
            if (settleType == "住院")
                result = Convert.ToDateTime(DateTime.Today.ToString() + " " + Sylatro.Framework.Common.SystemInfo.SystemConfigs["住院结帐时间"].DefaultValue);
            else
                result = Convert.ToDateTime(DateTime.Today.ToString() + " " + Sylatro.Framework.Common.SystemInfo.SystemConfigs["门诊结帐时间"].DefaultValue);
            return result;
        }

        /// <summary>
        /// 显示当前号码
        /// </summary>
        /// <param name="OperatorNo">操作员号</param>
        /// <param name="InvoiceType">发票类型</param>
        /// <returns></returns>
        public string GetCurrentInvoiceNumber(string OperatorNo, string InvoiceType, ref int RemainNumber)
        {
            // Open sits inside try here, so a failure to open is also wrapped as LogonException.
            // RemainNumber is passed by reference straight through, so whatever the DAO stores in
            // it reaches the caller.
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                accessData.Open();
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                return registerInfoDAO.GetCurrentInvoiceNumber(OperatorNo, InvoiceType, ref RemainNumber);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }
        }
        /// <summary>
        /// 查找所有患者的挂号信息
        /// </summary>
        /// <returns>患者信息数据集</returns>
        public DataSet FindAll()
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                accessData.Open();
                // This DAO is created without the open connection, unlike every other query in the
                // class.
                RegisterInfoDAO registerDAO = new RegisterInfoDAO();
                return registerDAO.FindAll();
            }
            catch (Exception ex)
            {
                // Only the message is kept. The original exception is not attached as the inner
                // exception, unlike most wrappers in this class.
                throw new LogonException(ex.Message);
            }
            finally
            {
                accessData.Close();
            }
        }
        /// <summary>
        /// 根据模糊的病人信息查找病人的挂号记录
        /// </summary>
        /// <param name="Type">病人标识类型0：病历号码；1：身份证号；2：病人姓名；3：挂号号</param>
        /// <param name="NumberID">查询类型的值</param>
        /// <returns>患者信息数据集</returns>
        public DataSet FindRegisteriInfo(int Type, string NumberID)
        {
            // Type and NumberID go to the DAO unchecked, together with the configuration value
            // read below. Type picks the identifier kind listed in the summary.
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                accessData.Open();
                RegisterInfoDAO registerDAO = new RegisterInfoDAO(accessData);
                // This setting, whether the office is recorded at registration, is passed through
                // to shape the search.
                string showConfig = Sylatro.Framework.Common.SystemInfo.SystemConfigs["门急诊挂号时是否记录科室"].DefaultValue;
                return registerDAO.FindRegisteriInfo(Type, NumberID, showConfig);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }
        }
        /// <summary>
        /// 根据发票号查找挂号信息
        /// </summary>
        /// <param name="NumberID">发票号</param>
        /// <returns></returns>
        public DataSet FindByInvoiceID(string NumberID)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                accessData.Open();
                RegisterInfoDAO registerDAO = new RegisterInfoDAO(accessData);
                return registerDAO.FindByInvoiceID(NumberID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }

        }

        /// <summary>
        /// 根据挂号序列号查找挂号信息
        /// </summary>
        /// <param name="registerID">挂号序列号</param>
        /// <returns></returns>
        public DataSet GetByRegisterID(string registerID)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                accessData.Open();
                RegisterInfoDAO registerDAO = new RegisterInfoDAO(accessData);
                // This calls the DAO's GetByRegisterID, which is a different method from the
                // FindByRegisterID used by the next wrapper, although both take one id string.
                return registerDAO.GetByRegisterID(registerID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }
        }
        /// <summary>
        /// 根据挂号号查找挂号信息
        /// </summary>
        /// <param name="NumberID">挂号号</param>
        /// <returns></returns>
        public DataSet FindByRegisterID(string NumberID)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                accessData.Open();
                RegisterInfoDAO registerDAO = new RegisterInfoDAO(accessData);
                return registerDAO.FindByRegisterID(NumberID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }

        }

        /// <summary>
        /// 根据挂号序列号查找挂号信息
        /// </summary>
        /// <param name="NumberID">挂号号</param>
        /// <param name="operatorId">员工号</param>
        /// <returns></returns>
        public DataSet FindByRegisterID(string NumberID, string operatorId)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                accessData.Open();
                RegisterInfoDAO registerDAO = new RegisterInfoDAO(accessData);
                // The operator id is forwarded as a second filter alongside the registration
                // number.
                return registerDAO.FindByRegisterID(NumberID, operatorId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }
        }
        /// <summary>
        /// 根据日期和员工号查找挂号信息
        /// </summary>
        /// <param name="startTime">开始日期</param>
        /// <param name="endTime">结束日期</param>
        /// <returns></returns>
        public DataSet FindOperatorID(DateTime startTime, DateTime endTime)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerDAO = new RegisterInfoDAO(accessData);
                // Only the two dates are forwarded. Open comes before the try, so a failure to
                // open is not wrapped.
                return registerDAO.FindOperatorID(startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }

        }
        
        /// <summary>
        /// 退号
        /// </summary>
        /// <param name="entityData"></param>
        /// <param name="OperatorID"></param>
        public bool  CancelRegister(DataSet entityData, string OperatorID, bool isReturnCasecost,out decimal returnMoney)
        {
            #region 核对是否已经结帐
            // Overview of the refund rules below. Every registration row is negated in place,
            // re-inserted as a reversal record and balanced against the clinic balance table, all
            // in one transaction. The return value is false when any refund goes back to the
            // patient's prepaid account or the row was never settled. When the value is true, the
            // caller owes the patient cash. returnMoney is the total refund of all rows processed,
            // given as a positive figure.
            DateTime invoiceDate;//发票号的时间
            // This starts as true, and each row overwrites it except rows that take the no-balance
            // fallback, which leave it as it was. The value returned is the last one written. With
            // an empty table nothing overwrites it, so true is returned with returnMoney 0.
            bool isJieZhang =true;
            // money is reset for each row rather than accumulated. With several rows, the cash
            // fallback records only reflect the last row's fees; totalMoney sums every row.
            decimal money=0;//退费总额
            // Running sum of each row's negative money. Its sign is flipped into returnMoney only
            // after Commit.
            decimal totalMoney=0;
            // One timestamp shared by OPERATEDATE, the balance, invoice and usage dates and the
            // card entry, so all records from one cancellation carry the same time. The
            // closed-period test and the theMaxInvoiceTime default read DateTime.Now separately.
            DateTime nowDate=DateTime.Now;
            // The configuration values are read once, before the connection opens, so a mid-call
            // change to the settings cannot split one cancellation across two policies.
            string isScheduling = Sylatro.Framework.Common.SystemInfo.SystemConfigs["是否启用分诊管理"].DefaultValue;
            string IsCancelBespeakFee = Sylatro.Framework.Common.SystemInfo.SystemConfigs["挂号退号是否退预约费"].DefaultValue;
            // A value other than "1" leaves the invoice state to ReturnOrNullify further down.
            string IsReturnCharge = Sylatro.Framework.Common.SystemInfo.SystemConfigs["门诊是否使用结帐功能"].DefaultValue;


            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            SingleTransaction trans = new SingleTransaction(accessData);
            // The transaction begins before the closed-period check. That check runs inside the
            // transaction, so a failure there also goes through Rollback.
            trans.Begin();
            try
            {

                ReckonAccountsTimeDAO rtDao = new ReckonAccountsTimeDAO(accessData);
                // The period is looked up for the cancelling OperatorID passed in, not for the
                // operator stored on the rows.
                DateTime dtEnd = rtDao.GetEndTime(OperatorID, "门诊");
                // GetEndTime returns the end of the operator's last closed outpatient period. A
                // value later than now means the current time already falls inside a settled
                // period, and refunds there would alter closed accounts.
                if (dtEnd > DateTime.Now)
                {
                    throw new Exception("该时间段已经结帐，不能再退号，请重试!");
                }
            #endregion

            
            RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);

            // This collects one usage row per settled registration, and all of them are inserted
            // together after the loop.
            InvoiceUseDetailData invoiceUseData = new InvoiceUseDetailData();

            // This DAO is consulted only when the settlement feature is on and the cancelling
            // operator issued the invoice.
            ReckonAccountsDAO reckonAccountDAO = new ReckonAccountsDAO(accessData);

            DataRow bespeakRow = null;
            DataSet bespeakDs = null;
            BespeakRegisterDAO bespeakDAO = new BespeakRegisterDAO(accessData);

            // This DAO is used both to return walk-in slots by shift and to return booked slots
            // through UpdateRegistMax.
            ArranageRecordDAO arraRecordDAO = new ArranageRecordDAO(accessData);

            // This defaults to now when no row carries an INVOICEDATE. The later check on whether
            // the period can still be settled then uses the current time.
            DateTime theMaxInvoiceTime = DateTime.Now;
            // These values are declared outside the loop, so theMaxInvoiceTime and the shift
            // strings keep the previous row's values when a later row skips the steps that set
            // them. In particular, a row with an empty INVOICEDATE reuses the previous row's
            // invoice time.
            DataSet useInvoiceTable = null;
            string theInvoiceOfficeId = "";
            string theInvoiceDoctorId = "";
            string theInvoiceWorkType = "";
            // Each row is processed fully in turn: slot return, cancel marks, reversal edits,
            // booking slot, usage record and balance reversal.
            foreach (DataRow dr in entityData.Tables[0].Rows)
            {
                // The window-slot test uses OPERATEDATE, the registration time, not INVOICEDATE. A
                // null OPERATEDATE throws and rolls back the whole cancellation.
                invoiceDate = Convert.ToDateTime(dr["OPERATEDATE"]);
                // Doctor slot counts are only returned for registrations made today or yesterday.
                // Older registrations leave the arrangement records untouched.
                if (invoiceDate.Date == nowDate.Date || invoiceDate.Date == nowDate.Date.AddDays(-1))
                {//退挂号时，判断挂号安排信息表中是否存在需要退回医生的挂号数
                    // Only walk-in registrations, meaning those with no booking id, return a
                    // window slot here. Booked registrations give their slot back further down
                    // through UpdateRegistMax.
                    if ("" == dr["BESPEAKID"].ToString().Trim())
                    {
                        // The arrangement is looked up by the registration office and doctor
                        // stored on the row.
                        useInvoiceTable = arraRecordDAO.FindArranageInfo(dr["REGISTEROFFICEID"].ToString(), dr["DOCTORID"].ToString(), invoiceDate);
                        // If no arrangement is found for the registration day, the previous day is
                        // tried. This covers shifts that start before midnight and end after it.
                        if (0 == useInvoiceTable.Tables[0].Rows.Count)
                        {
                            useInvoiceTable = arraRecordDAO.FindArranageInfo(dr["REGISTEROFFICEID"].ToString(), dr["DOCTORID"].ToString(), invoiceDate.AddDays(-1));
                        }
                        if (useInvoiceTable.Tables[0].Rows.Count > 0)
                        {//有出诊信息需要退位
                            // theInvoiceWorkType is the shift the registration was made in.
                            // theInvoiceDoctorId, despite its name, also holds a shift type, the
                            // one that covers the current time. The slot is returned only when
                            // both are the same shift, so a refund made after that shift has ended
                            // does not reopen a slot.
                            theInvoiceWorkType = GetWorkType(invoiceDate, useInvoiceTable);
                            if (nowDate.Date == invoiceDate.Date)
                            {//发票日期与系统日期为同一天
                                // Both branches compute the same value. The date test only limits
                                // which registrations reach this point.
                                theInvoiceDoctorId = GetWorkType(nowDate, useInvoiceTable);
                            }
                            else if (invoiceDate.Date == nowDate.Date.AddDays(-1))
                            {//发票日期与系统日期为一天之差
                                theInvoiceDoctorId = GetWorkType(nowDate, useInvoiceTable);
                            }
                            if (theInvoiceWorkType == theInvoiceDoctorId)
                            {//时间上和出诊的工作类型相等
                                // The final argument of -1 lowers the recorded window registration
                                // count by one.
                                arraRecordDAO.RecordUserArranage(dr["REGISTEROFFICEID"].ToString(), dr["DOCTORID"].ToString(), theInvoiceWorkType, invoiceDate,-1);
                            }
                        }
                    }
                }

                if ("" != dr["INVOICEDATE"].ToString())
                {
                    // Suppose two rows have INVOICEDATE 09:00 and empty: theMaxInvoiceTime ends at
                    // 09:00. With 11:00 followed by 09:00, it also ends at 09:00. So, despite its
                    // name, it holds the last non-empty value in table order, not the latest time.
                    theMaxInvoiceTime = Convert.ToDateTime(dr["INVOICEDATE"]);
                }
                // Despite its name, theInvoiceOfficeId holds the operator who issued the invoice.
                // It is compared with the cancelling operator further down.
                theInvoiceOfficeId = dr["INVOICEOPERATOR"].ToString();
                // The stored registration row is marked cancelled first. The negated copy built
                // below is then inserted as a separate reversal record.
                registerInfoDAO.UpdateCancelMark(dr["REGISTERID"].ToString());
                if ("1" == isScheduling)
                {
                    // The queue-side cancel mark is set only when triage management was on at the
                    // start of the call.
                    registerInfoDAO.UpdateSchedulCancelMark(dr["REGISTERID"].ToString());
                }
                
                // The edits from here to EndEdit turn the row into a reversal. Fees become
                // negative, so money comes out as a negative total. For example, fees of 5 + 10 +
                // 0 give money = -15 and returnMoney = 15.
                dr.BeginEdit();
                dr["CANCELMARK"] = 2; //退号表示号码状态为2
                // A null fee makes Convert.ToDecimal throw and rolls back the cancellation. Zero
                // fees negate to zero.
                dr["REGISTERFEE"] = -1 * Convert.ToDecimal(dr["REGISTERFEE"]);
                dr["EXAMINEMONEY"] = -1 * Convert.ToDecimal(dr["EXAMINEMONEY"]);
                dr["CHECKFEE"] = -1 * Convert.ToDecimal(dr["CHECKFEE"]);
                // OPERATEDATE is overwritten only after invoiceDate was read from it, so the slot
                // tests above used the original registration time.
                dr["OPERATEDATE"] = nowDate;//更新操作日期为系统系统日期

                // money covers only the three fees negated above. The case and booking amounts are
                // added below when they are refunded.
                money = Convert.ToDecimal(dr["REGISTERFEE"]) + Convert.ToDecimal(dr["EXAMINEMONEY"]) + Convert.ToDecimal(dr["CHECKFEE"]);
                // The medical record booklet fee is refunded only on request. Otherwise it is
                // written as 0 in the reversal, and the original charge stays in effect.
                if (isReturnCasecost)
                {
                    dr["CASECOST"] = -1 * Convert.ToDecimal(dr["CASECOST"]);
                    money += Convert.ToDecimal(dr["CASECOST"]);
                }
                else
                {
                    dr["CASECOST"] = 0;
                }

                // The booking fee is refunded only when the setting is "1". Otherwise it is zeroed
                // in the reversal, so the hospital keeps it.
                if ("1" == IsCancelBespeakFee)
                {
                    dr["BESPEAKMONEY"] = -1 * Convert.ToDecimal(dr["BESPEAKMONEY"]);
                    money += Convert.ToDecimal(dr["BESPEAKMONEY"]);
                }
                else
                {
                    dr["BESPEAKMONEY"] = 0;
                }
                // Take row A with REGISTERFEE 5, EXAMINEMONEY 10, CHECKFEE 0, CASECOST 1 refunded
                // and BESPEAKMONEY 2 kept: it gives money -16. Row B with 5, 0 and 0 and nothing
                // else refunded gives -5. totalMoney is then -21, and returnMoney is 21.
                totalMoney += money;
                // The reversal row carries the cancelling operator, whoever made the original
                // registration.
                dr["OPERATORID"] = OperatorID;//更新操作员
                //更新领发票时间
                if (dr["BALANCESTATE"].ToString().Trim() != "0")
                {//自动充当发票的不用更新


                    //三期添加的
                    dr["BALANCEDATE"] = nowDate ;
                    // A null BALANCESTATE passes this string test, but the Convert.ToInt16 test
                    // further down then throws and the cancellation rolls back.
                    dr["BALANCEOPERATOR"] = OperatorID;
                    dr["INVOICEDATE"] = nowDate ;
                    dr["INVOICEOPERATOR"] = OperatorID;
                }
                // EndEdit ends the in-memory edit of this row. entityData is sent to the DAO only
                // once, after the loop.
                dr.EndEdit();
                // For a booked registration, the slot is given back to the booked office, doctor
                // and date. It is not given back to the office and doctor on the registration row.
                if ("" != dr["BESPEAKID"].ToString().Trim())
                {
                    // The booking is read again for each booked row, through the transactional
                    // connection.
                    bespeakDs = bespeakDAO.FindAll(dr["BESPEAKID"].ToString().Trim());
                    if (0 == bespeakDs.Tables[0].Rows.Count)
                    {
                        // A booking id with no matching booking row aborts the whole cancellation,
                        // and the transaction rolls back.
                        throw new Exception("此号是预约挂号，但在预约挂号表中找不到此号的预约信息！");
                    }
                    bespeakRow = bespeakDs.Tables[0].Rows[0];
                    // The booked slot is returned with count 1 for the booking's own date,
                    // whatever the registration date. No two-day window applies to booked
                    // registrations.
                    arraRecordDAO.UpdateRegistMax(bespeakRow["BESPEAKOFFICEID"].ToString(), bespeakRow["BESPEAKDOCTORID"].ToString(), Convert.ToDateTime(bespeakRow["BESPEAKDATE"]), 1);
                }
                // An invoice usage record is written only for settled rows. CURRENTINVOICE is left
                // empty because the refund takes back the old invoice and issues no new one.
                if ("0" != dr["BALANCESTATE"].ToString().Trim())
                {
                    DataRow invoiceRow = invoiceUseData.Tables[0].NewRow();
                    invoiceRow.BeginEdit();
                    // A serial is drawn for each usage row on the transactional connection.
                    invoiceRow["ID"] = MaxSerialNo.GetMaxSerialNo(accessData, "InvoiceUseDetail");
                    invoiceRow["CURRENTINVOICE"] = "";
                    // OLDINVOICE records the invoice being taken back. For rows whose INVOICEID
                    // was cleared to an empty string at registration, this is an empty string.
                    invoiceRow["OLDINVOICE"] = dr["INVOICEID"];
                    // When a different operator issued the invoice, the refund always records
                    // state 2 for the old invoice, whatever the settlement setting says.
                    if (OperatorID != theInvoiceOfficeId)
                    {
                        invoiceRow["InvoiceState"] = 2; //退号后领的发票做停用发票处理
                    }
                    else 
                    {
                        // When the outpatient settlement feature is on, state 3 is used if the
                        // invoice time's period can still be settled, and state 2 otherwise. When
                        // the feature is off, the state is left to ReturnOrNullify.
                        if(IsReturnCharge=="1")
                        {
                            //检查此时此地的结帐是否结完了  结完了按废除做 没结完的按退费结算
                            if (reckonAccountDAO.CanChargeAccount(OperatorID, theMaxInvoiceTime.ToString(), "门诊") )
                            {
                                invoiceRow["InvoiceState"] = 3;
                            }
                            else
                            {
                                invoiceRow["InvoiceState"] = 2;
                            }
                        }
                        else
                        {
                            // There are three outcomes. An operator other than the issuer gives 2.
                            // The same operator with the feature on gives 3 or 2, depending on
                            // CanChargeAccount. The same operator with the feature off gives
                            // whatever ReturnOrNullify returns for theMaxInvoiceTime.
                            invoiceRow["InvoiceState"] = rtDao.ReturnOrNullify(theMaxInvoiceTime,OperatorID,"门诊");
                        }
                    }
                    invoiceRow["OPERATORID"] = OperatorID;
                    invoiceRow["OPERATEDATE"] = nowDate;
                    invoiceRow["INVOICETYPE"] = "挂号发票";
                    invoiceRow.EndEdit();
                    invoiceUseData.Tables[0].Rows.Add(invoiceRow);
                }
                // For an unsettled row there is no balance to reverse. The result tells the caller
                // no cash refund is due.
                if (0 == Convert.ToInt16(dr["BALANCESTATE"]))
                {
                    isJieZhang = false;
                }
                else
                {
                    // A new DAO is created for each settled row, and all of them share the
                    // transactional connection.
                    ClinicBalanceDAO clinicBalanceDAO = new ClinicBalanceDAO(accessData);

                    // The clinic balance is looked up by invoice id. Registrations that went
                    // through CreatClinicBalanceInfo store their balance under that invoice.
                    ClinicBalanceData clinicBalanceData = (ClinicBalanceData)clinicBalanceDAO.FindByPrimaryKey(dr["INVOICEID"].ToString());
                    // Both conditions guard the access to Rows[0]. With no table or an empty one,
                    // the synthesised pair below is written instead.
                    if (clinicBalanceData.Tables.Count>0 && clinicBalanceData.Tables[0].Rows.Count > 0)
                    {

                        // A prepaid payment goes back to the card only when the refund mode
                        // setting is "2" and the patient has a card relation. In every other case
                        // the refund is cash, and isJieZhang = true.
                        if (1 == Convert.ToInt16(clinicBalanceData.Tables[0].Rows[0]["isStoredCard"]))
                        {
                            //预交金退入病人账户
                            if ("2" == Sylatro.Framework.Common.SystemInfo.SystemConfigs["门诊退费金额返还患者方式"].DefaultValue)
                            {
                                // The refund-mode setting tested just above is read inside the
                                // loop, once per card-paid row, unlike the three settings read at
                                // the start of the call.
                                CardSavingRules ksaving = new CardSavingRules();
                                CardAuthorizationDAO KccardRelationDAO = new CardAuthorizationDAO(accessData);
                                // The card relation is checked by the row's own DIAGNOSEID. With
                                // no relation, the refund counts as cash even though isStoredCard
                                // is 1.
                                DataSet ds = KccardRelationDAO.FinAllByDiagNo(dr["DIAGNOSEID"].ToString());
                                if (ds.Tables[0].Rows.Count > 0)
                                {
                                    // money is negative, so money * -1 credits the card with the
                                    // positive refund amount.
                                    ksaving.InsertByBalance(accessData, dr["DIAGNOSEID"].ToString(), money * -1, "退费", OperatorID, nowDate);
                                    // Setting false tells the caller no cash is due for this row,
                                    // because the card was credited instead.
                                    isJieZhang = false;
                                }
                                else
                                {

                                    isJieZhang = true;
                                }
                            }
                            else
                            {
                                //预交金退入医院
                                isJieZhang = true;
                            }
                        }
                        else
                        {
                            // Payments not flagged as card payments are refunded as cash, whatever
                            // the refund-mode setting is.
                            isJieZhang = true;
                        }




                        // Each original balance row is flagged CancelMark 1 and gets a mirror row
                        // with the money negated and CancelMark 2. The pair cancels out in totals.
                        ClinicBalanceData theBalanceData = new ClinicBalanceData();
                        foreach (DataRow dr_ in clinicBalanceData.Tables[0].Rows)
                        {
                            // Flagging the fetched row changes the DataSet returned by
                            // FindByPrimaryKey, which updateEntity below then saves.
                            dr_["CancelMark"] = 1;
                            DataRow newRow = theBalanceData.Tables[0].NewRow();
                            // The mirror keeps the original ClinicBalanceID and InVoiceID, which
                            // pairs it with the row it cancels.
                            newRow["ClinicBalanceID"] = dr_["ClinicBalanceID"];
                            newRow["DiagnoseID"] = dr_["DiagnoseID"];
                            newRow["SickTypeID"] = dr_["SickTypeID"];
                            newRow["InVoiceID"] = dr_["InVoiceID"];

                            // The mirror row is booked as prepaid only when the money actually
                            // went back to the card. Otherwise it is recorded as a cash refund.
                            if (!isJieZhang && dr_["isStoredCard"].ToString()=="1")
                            {
                                newRow["BalanceMode"] = "预交金";
                            }
                            else
                            {
                                newRow["BalanceMode"] = "现金";
                            }

                            // For example, an original row of 18 gets a mirror of -18, so the pair
                            // sums to zero.
                            newRow["Money"] = Convert.ToDecimal(dr_["Money"]) * -1;
                            newRow["CancelMark"] = 2;
                            newRow["OperatorID"] = OperatorID;
                            newRow["OperateDate"] = nowDate;
                            // isStoredCard and Remarks are copied unchanged, so the mirror keeps
                            // the original's card flag even when its BalanceMode is 现金.
                            newRow["isStoredCard"] = dr_["isStoredCard"];
                            newRow["Remarks"] = dr_["Remarks"];
                            theBalanceData.Tables[0].Rows.Add(newRow);
                        }
                        // The originals are updated first and the mirrors inserted next, both on
                        // the transactional connection.
                        clinicBalanceDAO.updateEntity(clinicBalanceData); //更改门诊结算表
                        clinicBalanceDAO.insertEntity(theBalanceData);//插入冲帐记录
                    }
                    else
                    { //新老系统切换后的数据,或者特殊发票，迎宾发票等取消发票的
                        // No balance row exists for this invoice. Both the original charge
                        // (CancelMark 1, dated at the original operate date) and its reversal
                        // (CancelMark 2, dated now) are synthesised under one new id, so reports
                        // still net to zero.
                        ClinicBalanceData theBalanceData = new ClinicBalanceData();
                        DataRow newRow  = theBalanceData.Tables[0].NewRow();
                        // A new key from MaxOrder, shared by both synthesised rows so they form a
                        // pair.
                        string ClinicBalanceID = MaxOrder.GetKeyMaxValusID(accessData, "ClinicBalanceID");
                        newRow["ClinicBalanceID"] = ClinicBalanceID;
                        // This fallback reads patient, invoice and operator from row 0, not from
                        // the current row.
                        newRow["DiagnoseID"] = entityData.Tables[0].Rows[0]["DIAGNOSEID"];
                        newRow["SickTypeID"] = "0001";
                        newRow["InVoiceID"] = entityData.Tables[0].Rows[0]["INVOICEID"];
                        newRow["BalanceMode"] = "现金";

                        // money is negative, so the synthesised original is positive. For example,
                        // money -15 gives +15 here and -15 in the reversal row.
                        newRow["Money"] = -1 * money;

                        newRow["CancelMark"] = 1;
                        newRow["OperatorID"] = entityData.Tables[0].Rows[0]["OPERATORID"];
                        // The original row is dated at invoiceDate, which is the registration's
                        // OPERATEDATE read at the start of this row's pass.
                        newRow["OperateDate"] = invoiceDate;
                        newRow["isStoredCard"] = 0;
                        newRow["Remarks"] = "老系统数据";
                        theBalanceData.Tables[0].Rows.Add(newRow);

                        DataRow newRow_ = theBalanceData.Tables[0].NewRow();
                        newRow_["ClinicBalanceID"] = ClinicBalanceID;
                        newRow_["DiagnoseID"] = entityData.Tables[0].Rows[0]["DIAGNOSEID"];
                        newRow_["SickTypeID"] = "0001";
                        newRow_["InVoiceID"] = entityData.Tables[0].Rows[0]["INVOICEID"];
                        newRow_["BalanceMode"] = "现金";
                        // The reversal row carries money as it is, negative, dated now and under
                        // the cancelling operator.
                        newRow_["Money"] = money;

                        newRow_["CancelMark"] = 2;
                        newRow_["OperatorID"] = OperatorID;
                        newRow_["OperateDate"] = nowDate;
                        newRow_["isStoredCard"] = 0;
                        newRow_["Remarks"] = "老系统数据";
                        theBalanceData.Tables[0].Rows.Add(newRow_);
                        // Both synthesised rows are inserted in one call, and no existing balance
                        // row is updated in this branch.
                        clinicBalanceDAO.insertEntity(theBalanceData);
                    }
                }
            }

            // This inserts the whole entityData table once, after every row has become a reversal.
            registerInfoDAO.insertEntity(entityData);
            // Invoice usage rows are written once, after all registration rows are processed. A
            // failure anywhere before this point leaves none of them saved.
            InvoiceUseDetailDAO invoiceUseDetail=new InvoiceUseDetailDAO(accessData);

            // When no row was settled, an empty invoiceUseData is still passed to the DAO.
            invoiceUseDetail.insertEntity(invoiceUseData);
            trans.Commit();
            // The sign is flipped so the caller receives the refund as a positive amount.
            returnMoney = totalMoney * -1;
                return isJieZhang;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }
        }
        /// <summary>
        /// 按照日期范围查找挂号的记录
        /// </summary>
        /// <param name="strBeginTime">开始日期</param>
        /// <param name="strEndTime">结束日期</param>
        /// <returns></returns>
        public DataSet FindRegisterInfo(string strBeginTime,string strEndTime)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerInfoDao = new RegisterInfoDAO(accessData);
                return registerInfoDao.FindRegisterInfo(strBeginTime, strEndTime);
            }

            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }
        }
        /// <summary>
        /// 检查发票是否已经被挂过号
        /// </summary>
        /// <param name="entityData"></param>
        /// <param name="OperatorID"></param>
        public void overtype(DataSet entityData, string OperatorID, string invoiceType)
        {
            // Reissues registration invoices. Within one transaction, each row of entityData gets
            // the operator's next invoice number of invoiceType, a raised reissue count, two usage
            // records and its balance record moved to the new number. The usage records are
            // inserted together at the end, and the period check comes first.
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            SingleTransaction trans = new SingleTransaction(accessData);
            // Begin runs before the try, so a closed-period failure inside the try goes through
            // Rollback.
            trans.Begin();
            int remainnumber=0;
            // This holds the latest number taken and is replaced on each pass of the loop.
            string invoiceNumber="";
            try
            {

                // Reissue is refused inside a closed outpatient period, the same rule that applies
                // to registering and cancelling.
                ReckonAccountsTimeDAO rtDao = new ReckonAccountsTimeDAO(accessData);
                DateTime dtEnd = rtDao.GetEndTime(OperatorID, "门诊");
                if (dtEnd > DateTime.Now)
                {
                    throw new Exception("该时间段已经结帐，不能再进行发票重打，请重试!");
                }
                InvoiceUseDetailData invoiceUseData = new InvoiceUseDetailData();
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);

                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // The false flag and remainnumber go to MaxNumber, which takes the operator's
                    // next invoice number for this type. One number is used for each row.
                    invoiceNumber = MaxNumber.GetMaxInvoiceID(accessData, OperatorID, invoiceType, false, ref remainnumber);
                    // The in-memory row is never updated, so dr["INVOICEID"] still holds the old
                    // number for OLDINVOICE and SetRepeatInvoice below, in whatever order those
                    // calls run.
                    registerInfoDAO.UpdateInvoiceId(dr["REGISTERID"].ToString(), invoiceNumber);
                    registerInfoDAO.UpdateOverTypeTimes(dr["REGISTERID"].ToString());
                    // Each reissue logs two usage rows. State 0 records the new number replacing
                    // the old one, and state 3 records the old number being retired.
                    DataRow newRow = invoiceUseData.Tables[0].NewRow();
                    newRow.BeginEdit();
                    // MaxSerialNo is called again for the second row, so the two records get
                    // distinct ids.
                    newRow["ID"] = MaxSerialNo.GetMaxSerialNo(accessData, "InvoiceUseDetail");
                    // CURRENTINVOICE is the number just taken, while the state-3 row below leaves
                    // it empty.
                    newRow["CURRENTINVOICE"] = invoiceNumber;
                    newRow["OLDINVOICE"] = dr["INVOICEID"];
                    newRow["INVOICESTATE"] = 0;
                    newRow["OPERATORID"] = OperatorID;
                    newRow["OPERATEDATE"] = DateTime.Now;
                    newRow["INVOICETYPE"] = "挂号发票";
                    newRow.EndEdit();
                    invoiceUseData.Tables[0].Rows.Add(newRow);

                    DataRow newRow_ = invoiceUseData.Tables[0].NewRow();
                    newRow_.BeginEdit();
                    newRow_["ID"] = MaxSerialNo.GetMaxSerialNo(accessData, "InvoiceUseDetail");
                    newRow_["CURRENTINVOICE"] = "";
                    newRow_["OLDINVOICE"] = dr["INVOICEID"];
                    newRow_["INVOICESTATE"] = 3;
                    newRow_["OPERATORID"] = OperatorID;
                    newRow_["OPERATEDATE"] = DateTime.Now;
                    newRow_["INVOICETYPE"] = "挂号发票";
                    newRow_.EndEdit();
                    invoiceUseData.Tables[0].Rows.Add(newRow_);


                    // A new DAO is created for each row, on the same connection as the rest of the
                    // reissue.
                    ClinicBalanceDAO balanceDAO = new ClinicBalanceDAO(accessData);
                    // The balance record is moved to the new invoice number, so refund lookups by
                    // INVOICEID keep finding it.
                    balanceDAO.SetRepeatInvoice(invoiceNumber, dr["INVOICEID"].ToString());

                }
                InvoiceUseDetailDAO invoiceUseDetail = new InvoiceUseDetailDAO(accessData);

                // The usage rows are written after all invoice numbers were taken, so a failure on
                // any row discards every usage record of this call.
                invoiceUseDetail.insertEntity(invoiceUseData);
                trans.Commit();

            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }
        }

        /// <summary>
        /// 查找一个科室当天的患者信息
        /// </summary>
        /// <param name="currentDay">查找日期</param>
        /// <param name="officeId">科室代码</param>
        /// <returns></returns>
        public DataSet FindPatientInfo(DateTime currentDay, string officeId)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                // This passes the day as a DateTime, while the three-argument string overload
                // below takes it as text.
                return registerInfoDAO.FindPatientInfo(currentDay, officeId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }
        }
        /// <summary>
        /// 根据患者病历号查找挂号信息
        /// </summary>
        /// <param name="CurrentDay"></param>
        /// <param name="officeId"></param>
        /// <param name="diagnoseId"></param>
        /// <returns></returns>
        public DataSet FindPatientInfo(string CurrentDay, string officeId, string diagnoseId)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                // CurrentDay is a string here and is forwarded without parsing, so its format is
                // whatever the DAO expects.
                return registerInfoDAO.FindPatientInfo(CurrentDay, officeId, diagnoseId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }
        }
        /// <summary>
        /// 查找挂号信息根据患者挂号ID和科室ID
        /// </summary>
        /// <param name="officeId"></param>
        /// <param name="registerId"></param>
        /// <returns></returns>
        public DataSet FindRegisterInfoByRegisterIdOfficeId(string officeId, string registerId)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                // officeId goes first and registerId second, in the DAO method's order.
                return registerInfoDAO.FindRegisterInfoByRegisterIdOfficeId(officeId, registerId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }
        }
        /// <summary>
        /// 根据病人编号和科室ID查找挂号信息
        /// </summary>
        /// <param name="diagnoseId"></param>
        /// <param name="officeId"></param>
        /// <returns></returns>
        public DataSet FindRegisterIdByDiagnoseIdOfficeId(string diagnoseId, string officeId)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                // The arguments go in as given, patient id first and office second.
                return registerInfoDAO.FindRegisterIdByDiagnoseIdOfficeId(diagnoseId, officeId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }
        }
        /// <summary>
        /// 查找特定时间科室超过就诊日期未就诊的病人
        /// </summary>
        /// <param name="currentDay">就诊当天</param>
        /// <param name="officeId">科室代码</param>
        /// <returns></returns>
        public DataSet FindOverDiagnosisPatientInfo(DateTime currentDay, string officeId)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                // This belongs to the same query family as the facility variant below, but
                // failures here come back as LogonException.
                return registerInfoDAO.FindOverDiagnosisPatientInfo(currentDay, officeId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }
        }
        /// <summary>
        /// 查找特定时间科室超过就诊日期未就诊的病人按照系统日期查询
        /// </summary>
        /// <param name="currentDay">就诊当天</param>
        /// <param name="officeId">科室代码</param>
        /// <returns></returns>
        public DataSet FindOverDiagnosisPatientInfobyFacility(DateTime currentDay, string officeId)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                return registerInfoDAO.FindOverDiagnosisPatientInfobyFacility(currentDay, officeId);
            }
            catch (Exception ex)
            {
                // This query and the other facility queries rethrow a plain Exception, not a
                // LogonException, so callers that catch LogonException will not handle their
                // failures.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }
        }
        /// <summary>
        /// 根据挂号时间科室查找退号信息
        /// </summary>
        /// <param name="currentDay">挂号时间</param>
        /// <param name="officeId">科室Id</param>
        /// <returns></returns>
        public DataSet FindXzPatientInfo(DateTime currentDay, string officeId)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                // Failures are wrapped as LogonException, unlike the facility variant that
                // follows.
                return registerInfoDAO.FindXzPatientInfo(currentDay, officeId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }
        }
        /// <summary>
        /// 根据挂号时间科室查找退号信息
        /// </summary>
        /// <param name="currentDay">挂号时间</param>
        /// <param name="officeId">科室Id</param>
        /// <returns></returns>
        public DataSet FindXzPatientInfobyFacility(DateTime currentDay, string officeId)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                // This takes the same arguments as FindXzPatientInfo; only the DAO method and the
                // exception type differ.
                return registerInfoDAO.FindXzPatientInfobyFacility(currentDay, officeId);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }
        }
        /// <summary>
        /// 查找挂号信息根据挂号序列ID
        /// </summary>
        /// <param name="strCoordinatorId"></param>
        /// <returns></returns>
        public DataSet FindRegisterInfoByRegisterId(string strCoordinatorId)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                // The argument is named strCoordinatorId but is forwarded unchanged to
                // FindRegisterInfoByRegisterId.
                return registerInfoDAO.FindRegisterInfoByRegisterId(strCoordinatorId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }
        }
        /// <summary>
        /// 更新病人的就诊状态
        /// </summary>
        /// <param name="strCoordinatorId">挂号序列</param>
        /// <param name="diagnoseState">状态</param>
        public void UpdateDiagnoseState(string diagnoseState, string strCoordinatorId, string diagonseid)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            SingleTransaction trans = new SingleTransaction(accessData);
            trans.Begin();
            try
            {
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                // The state update is keyed on strCoordinatorId, while the record update below
                // uses diagonseid, so both must refer to the same visit.
                registerInfoDAO.UpdateDiagnoseState(diagnoseState, strCoordinatorId);
                // Only the "完成" (finished) state also updates the brief medical record state for
                // the patient. Both updates commit together.
                if (diagnoseState=="完成")
                {
                    ClinicBriefemrDAO clinicBriefemrDAO = new ClinicBriefemrDAO(accessData);
                    clinicBriefemrDAO.UpdateEmrState(diagonseid);
                }
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }
        }

       
        /// <summary>
        /// 查找某科室某医生一天的挂号信息
        /// </summary>
        /// <param name="CurrentDay"></param>
        /// <param name="officeId"></param>
        /// <returns></returns>
        public DataSet FindPatientInfo(DateTime CurrentDay, string officeId, string doctorId)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                // This adds the doctor as a third filter to the DateTime and office overload.
                return registerInfoDAO.FindPatientInfo(CurrentDay, officeId, doctorId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }
        }
        /// <summary>
        /// 查找某科室某医生一天的挂号信息
        /// </summary>
        /// <param name="CurrentDay"></param>
        /// <param name="officeId"></param>
        /// <returns></returns>
        public DataSet FindPatientInfobyFacility(DateTime CurrentDay, string officeid)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                // This office-only overload rethrows a plain Exception with the original as its
                // inner exception.
                return registerInfoDAO.FindPatientInfobyFacility(CurrentDay, officeid);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }
        }
        /// <summary>
        /// 查找某科室某医生一天没有就诊的挂号病人
        /// </summary>
        /// <param name="currentDay"></param>
        /// <param name="officeId"></param>
        /// <returns></returns>
        public DataSet FindOverDiagnosisPatientInfo(DateTime currentDay, string officeId, string doctorId)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                // Same as the two-argument overload, with doctorId forwarded as an extra filter.
                return registerInfoDAO.FindOverDiagnosisPatientInfo(currentDay, officeId, doctorId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }
        }
        /// <summary>
        /// 查找某科室某医生退过的挂号信息
        /// </summary>
        /// <param name="currentDay"></param>
        /// <param name="officeId"></param>
        /// <param name="doctorId"></param>
        /// <returns></returns>
        public DataSet FindXzPatientInfo(DateTime currentDay, string officeId, string doctorId)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                // doctorId is forwarded as a third filter, and failures are wrapped as
                // LogonException.
                return registerInfoDAO.FindXzPatientInfo(currentDay, officeId, doctorId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }
        }
        /// <summary>
        /// 获取挂号当日号码
        /// </summary>
        /// <param name="RegisterTime"></param>
        /// <param name="Days"></param>
        /// <returns></returns>
        public DataSet GetRegisterList(string RegisterTime, string Days)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                // Both arguments are strings forwarded without parsing.
                return registerInfoDAO.GetRegisterList(RegisterTime, Days);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }
        }
        /// <summary>
        /// 根据特殊配置获取挂号当日号码
        /// </summary>
        /// <param name="RegisterTime"></param>
        /// <param name="Days"></param>
        /// <param name="strShowConfig">是否按照科室来显示</param>
        /// <returns></returns>
        public DataSet GetRegisterList(string RegisterTime, string Days, string strShowConfig)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                // strShowConfig comes from the caller here, unlike FindRegisteriInfo, which reads
                // its setting itself.
                return registerInfoDAO.GetRegisterList(RegisterTime, Days, strShowConfig);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }
        }
        /// <summary>
        /// 获取挂号当日号码
        /// </summary>
        /// <param name="RegisterID"></param>
        /// <returns></returns>
        public DataSet GetRegisterInfo(string RegisterID)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                // This overload forwards only the id, while the next one adds a time string.
                return registerInfoDAO.GetRegisterInfo(RegisterID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }
        }
        /// <summary>
        /// 获取挂号当日号码
        /// </summary>
        /// <param name="RegisterID"></param>
        /// <returns></returns>
        public DataSet GetRegisterInfo(string RegisterID, string RegisterTime)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                // Both strings are forwarded to the matching DAO overload without parsing.
                return registerInfoDAO.GetRegisterInfo(RegisterID, RegisterTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }
        }
        /// <summary>
        /// 取得挂号信息，包括病种样号
        /// </summary>
        /// <param name="rigisterid"></param>
        /// <returns></returns>
        public DataSet GetSickNess(string rigisterid)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                // The DAO result is returned directly, with nothing reshaped in this layer.
                return registerInfoDAO.GetSickNess(rigisterid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }
        }
        /// <summary>
        /// 修改病种
        /// </summary>
        /// <param name="datarow"></param>
        public void UpdateSickNess(DataTable datarow)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            // There is no transaction here. The sickness update is committed by the DAO's own
            // call.
            try
            {

                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                registerInfoDAO.UpdateSickNess(datarow);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }
        }

        /// <summary>
        /// 根据登陆id获得该账户的开始统计时间
        /// </summary>
        /// <param name="operatorId"></param>
        /// <returns></returns>
        public DataSet FindMinOperateDate(string operatorId)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerInfoDao = new RegisterInfoDAO(accessData);
                // operatorId is the only filter passed.
                return registerInfoDao.FindMinOperateDate(operatorId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }
        }
        /// <summary>
        /// 判断某一时段内医生挂号统计
        /// </summary>
        /// <param name="operatorId"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindRegisterFeeSumInfo(string operatorId, string startTime, string endTime)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                // The operator comes first, then the start and end strings, all forwarded without
                // parsing.
                return registerInfoDAO.FindRegisterFeeSumInfo(operatorId, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }
        }
        /// <summary>
        /// 判断某一时段内退号的挂号统计 
        /// </summary>
        /// <param name="operatorId"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindReturnRegisterFeeSumInfo(string operatorId, string startTime, string endTime)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                // Same argument order as FindRegisterFeeSumInfo, for the cancellation totals.
                return registerInfoDAO.FindReturnRegisterFeeSumInfo(operatorId, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }
        }

        /// <summary>
        /// 查找某一时间段的退号信息
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="operatorId"></param>
        /// <returns></returns>
        public DataSet FindReturnRegisterDetail(string operatorId, string startTime, string endTime)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                // The arguments are forwarded in this method's own order, with the operator first.
                return registerInfoDAO.FindReturnRegisterDetail(operatorId, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }

        }
        /// <summary>
        /// 查找所有医生按相应日期的挂号量
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindExpertRegisterAmount(DateTime startTime, DateTime endTime)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                // The DateTime range is forwarded as it is.
                return registerInfoDAO.FindExpertRegisterAmount(startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }

        }
        /// <summary>
        /// 查找所有科室按相应日期的挂号量
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindOfficeRegisterAmount(DateTime startTime, DateTime endTime)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                // The DateTime range is forwarded as it is, as for the doctor counts above.
                return registerInfoDAO.FindOfficeRegisterAmount(startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }
        }

        /// <summary>
        /// 查找患者相应的挂号信息
        /// </summary>
        /// <param name="diagnoseId"></param>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public DataSet FindRegisterInfoList(string diagnoseId, string dateTime)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                // The patient id and a date string are forwarded without parsing.
                return registerInfoDAO.FindRegisterInfoList(diagnoseId, dateTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }
       
        }
        /// <summary>
        /// 根据用户查询全部科室
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="officeid"></param>
        /// <returns></returns>
        public DataSet GetPatientAllOffiec(DateTime startDate, DateTime endDate, string officeid)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                return registerInfoDAO.GetPatientAllOffiec(startDate, endDate, officeid);
            }
            catch (Exception ex)
            {
                // The rethrown Exception keeps only the message, so the original exception and its
                // stack are not attached.
                throw new Exception(ex.Message);
            }
            finally
            {
                accessData.Close();
            }
        }
        /// <summary>
        /// 取得所有就诊分页过滤
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="nPaggingBegin"></param>
        /// <param name="nPaggingEnd"></param>
        /// <param name="OFFICEID"></param>
        /// <param name="IsAll"></param>
        /// <param name="Filter"></param>
        /// <returns></returns>
        public DataSet GetPatientAllOffiec(DateTime startDate, DateTime endDate, int nPaggingBegin, int nPaggingEnd, string OFFICEID, bool IsAll, string Filter)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                // The paging bounds, office, IsAll and Filter go to the DAO unchanged, and no
                // range check happens here.
                return registerInfoDAO.GetPatientAllOffiec(startDate, endDate, nPaggingBegin, nPaggingEnd, OFFICEID, IsAll, Filter);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                accessData.Close();
            }
        }
        /// <summary>
        /// 显示挂号信息根据病人ID
        /// </summary>
        /// <param name="DiagnoseID"></param>
        /// <returns></returns>
        public DataSet FindByDiagnoseID(string DiagnoseID)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                // Failures are rethrown with the message only, as in GetPatientAllOffiec.
                return registerInfoDAO.FindByDiagnoseID(DiagnoseID);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                accessData.Close();
            }
        }
        /// <summary>
        /// 显示挂号信息根据病历号（支持倒序）
        /// </summary>
        /// <param name="DiagnoseID"></param>
        /// <returns></returns>
        public DataSet FindByDiagnoseIDOrderDate(string diagnoseID)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                // The order of the results is left to the DAO, and failures are rethrown with the
                // message only.
                return registerInfoDAO.FindByDiagnoseIDOrderDate(diagnoseID);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                accessData.Close();
            }
        }
        /// <summary>
        /// 根据员工、发票查询挂号信息（hisoutpatientsvr调用）
        /// </summary>
        /// <param name="type"></param>
        /// <param name="numberid"></param>
        /// <param name="operatedate"></param>
        /// <returns></returns>
        public DataSet FindRegisterInfoAndPiantInfo(string type, string numberid, DateTime operatedate)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                // type and numberid are strings forwarded without parsing, with operatedate as a
                // DateTime.
                return registerInfoDAO.FindRegisterInfoAndPiantInfo(type, numberid, operatedate);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }
        }
        /// <summary>
        /// 查找日期区间每天大分类每天的挂号费金额统计
        /// </summary>
        /// <param name="startTime">开始日期</param>
        /// <param name="endTime">结束日期</param>
        /// <returns>每天的挂号信息报表统计</returns>
        public DataSet FindRegiterInfoSortByRegType(string startTime, string endTime)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                // The string dates are forwarded as they are, and failures keep the original as
                // the inner exception.
                return registerInfoDAO.FindRegiterInfoSortByRegType(startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }
       
        }
        /// <summary>
        /// 根据病人标识查找挂号信息
        /// </summary>
        /// <param name="Type">0：病历号码；1：身份证号；2：病人姓名</param>
        /// <param name="NumberID">病人标识</param>
        /// <returns>挂号信息</returns>
        public DataSet FindRegisterInfo(int Type, string NumberID)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                // Type and NumberID are forwarded unchecked, and failures come back as plain
                // Exception.
                return registerInfoDAO.FindRegisterInfo(Type, NumberID);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }

        }

        /// <summary>
        /// 招建生成门诊结算数据
        /// </summary>
        /// <param name="registerInfoData"></param>
        /// <returns></returns>
        public DataSet CreatClinicBalanceInfo(DataSet registerInfoData)
        {
            // Builds the balance rows for a set of registration rows in memory, without any
            // connection. The callers in this class save them through
            // ClinicBalanceRules.insertEntity. It reads INVOICEID, DIAGNOSEID, BALANCEMARK, the
            // five fee columns and OPERATORID from each row, so invoice numbers must be set before
            // it runs.
            ClinicBalanceData theBalanceData = new ClinicBalanceData();
            // alInvioce is checked before a row is turned into a balance row, and the lookup
            // compares trimmed invoice ids by string equality.
            ArrayList alInvioce = new ArrayList();
            foreach (DataRow dr in registerInfoData.Tables[0].Rows)
            {
                if (alInvioce.IndexOf(dr["INVOICEID"].ToString().Trim()) < 0)
                {
                    DataRow newRow = theBalanceData.Tables[0].NewRow();
                    // ClinicBalanceID holds the placeholder text 新增, and this method generates no
                    // id.
                    newRow["ClinicBalanceID"] = "新增";
                    newRow["DiagnoseID"] = dr["DIAGNOSEID"].ToString().Trim();
                    // SickTypeID is the fixed value 0001, the same value CancelRegister writes
                    // into its synthesised rows.
                    newRow["SickTypeID"] = "0001";
                    newRow["InVoiceID"] = dr["INVOICEID"].ToString().Trim();
                    // BALANCEMARK "1" is cash with isStoredCard 0, and "2" is prepaid card with
                    // isStoredCard 1. Any other value leaves both fields unset.
                    if (dr["BALANCEMARK"].ToString().Trim() == "1")
                    {
                        newRow["BalanceMode"] = "现金";
                    }
                    if (dr["BALANCEMARK"].ToString().Trim() == "2")
                    {
                        newRow["BalanceMode"] = "预交金";
                    }
                    // Money is the first row's fees for that invoice. For example, 5 + 10 + 1 + 0
                    // + 2 = 18.
                    newRow["Money"] = Convert.ToDecimal(dr["REGISTERFEE"]) + Convert.ToDecimal(dr["EXAMINEMONEY"]) + Convert.ToDecimal(dr["CASECOST"]) + Convert.ToDecimal(dr["CHECKFEE"]) + Convert.ToDecimal(dr["BESPEAKMONEY"]);
                    // CancelMark 0 marks a live row. CancelRegister later sets 1 on it and adds a
                    // mirror row with 2.
                    newRow["CancelMark"] = 0;
                    newRow["OperatorID"] = dr["OPERATORID"].ToString().Trim();
                    // OperateDate is the build time, not the registration row's OPERATEDATE.
                    newRow["OperateDate"] = DateTime.Now;
                    if (dr["BALANCEMARK"].ToString().Trim() == "1")
                    {
                        newRow["isStoredCard"] = 0;
                    }
                    if (dr["BALANCEMARK"].ToString().Trim() == "2")
                    {
                        newRow["isStoredCard"] = 1;
                    }
                    newRow["Remarks"] = String.Empty;
                    theBalanceData.Tables[0].Rows.Add(newRow);
                }
 
            }
            return theBalanceData;
        }


        /// <summary>
        /// 查询挂号信息
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="IDType"></param>
        /// <returns></returns>
        public DataSet FindRegisterInfoByIDType(string ID,string IDType)
        {
            // Looks up registrations by an id of the given type and fills in WORKTYPE on each row
            // in memory before returning. No DAO call writes these WORKTYPE values back.
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                DataSet DsRegisterInfo = null;
                DataSet DsArranageInfo = null;

                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                ArranageRecordDAO arraryRecordDAO = new ArranageRecordDAO(accessData);
                // IDType is a label string. UpdateRegisterAndArranageInfo passes 挂号号 to the same
                // DAO method.
                DsRegisterInfo = registerInfoDAO.FindRegisterInfoByIDType(ID, IDType);

                foreach (DataRow dr in DsRegisterInfo.Tables[0].Rows)
                {
                    // For a doctor registration, the shift is the arrangement whose on-duty and
                    // off-duty times strictly enclose the operate time. A later match overwrites
                    // an earlier one, and no match leaves WORKTYPE unchanged. Office
                    // registrations, with doctor "-1", get "全天", all day.
                    if ("-1" != dr["DOCTORID"].ToString())
                    {
                        // Arrangements are fetched for each row, by that row's office, doctor and
                        // operate date.
                        DsArranageInfo = arraryRecordDAO.FindArranageInfo(dr["REGISTEROFFICEID"].ToString(), dr["DOCTORID"].ToString(), Convert.ToDateTime(dr["OPERATEDATE"]));

                        foreach (DataRow dr1 in DsArranageInfo.Tables[0].Rows)
                        {
                            // The strict comparisons mean a registration exactly at shift start or
                            // end matches no shift. GetWorkType uses inclusive bounds instead.
                            if (Convert.ToDateTime(dr["OPERATEDATE"]).TimeOfDay > (TimeSpan)dr1["ONDUTY"] &&
                                Convert.ToDateTime(dr["OPERATEDATE"]).TimeOfDay < (TimeSpan)dr1["OFFDUTY"])
                            {
                                dr["WORKTYPE"] = dr1["WORKTYPE"].ToString();
                            }
                        }
                    }
                    else
                    {
                        dr["WORKTYPE"] = "全天";
                    }
                }
                return DsRegisterInfo;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }
        }

        /// <summary>
        /// 取消的挂号要清除信息，简单的说地首先得将以前的实际挂号号码+1
        /// </summary>
        /// <param name="registerID"></param>
        /// <param name="officeID"></param>
        /// <param name="doctorID"></param>
        public void UpdateRegisterInfo(string registerID,string officeID,string doctorID)
        {
            // A single DAO update with no transaction. Failures come back as plain Exception with
            // the original as the inner exception.
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();

            try
            {
                RegisterInfoDAO rDAO=new RegisterInfoDAO(accessData);
                rDAO.UpdateRegisterInfo(registerID, officeID, doctorID);

            
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message,ex);
            }
            finally
            {
                accessData.Close();
            }
        
        }

        /// <summary>
        /// 根据用户输入的挂号信息重新更改挂号信息和挂号安排记录信息
        /// </summary>
        /// <param name="registerID"></param>
        /// <param name="officeID"></param>
        /// <param name="doctorID"></param>
        /// <param name="date"></param>
        public void UpdateRegisterAndArranageInfo(string registerID, string officeID, string doctorID, DateTime date, string workType, string state, string operatorID)
        {
            // Moves an existing registration to another office and doctor in one transaction. It
            // gives back the old doctor's count for the shift found at the registration time,
            // checks that the new doctor has an exam record, rewrites the registration and its
            // queue row, and then raises the new doctor's window or special count as state
            // selects.
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            SingleTransaction trans = new SingleTransaction(accessData);
            trans.Begin();

            try
            {
                RegisterInfoDAO rDAO = new RegisterInfoDAO(accessData);
                SchedulDAO schedulDAO = new SchedulDAO(accessData);
                ArranageRecordDAO aDAO = new ArranageRecordDAO(accessData);
                T_EXAMINEDAO examDAO=new T_EXAMINEDAO(accessData);


                DataSet ds = rDAO.FindRegisterInfoByIDType(registerID, "挂号号");
                // An id with no registration makes Rows[0] throw, and the transaction rolls back
                // before any change.
                DataRow dr = ds.Tables[0].Rows[0];
                if ("-1" != dr["DOCTORID"].ToString().Trim())
                {
                    //将以前的医生挂号累加数改变
                    string indexWorkType="";
                    // The original doctor's shift is found with the same strict bounds as in
                    // FindRegisterInfoByIDType, and a later matching row overwrites an earlier
                    // one.
                    DataSet dsArranage = aDAO.FindArranageInfo(dr["REGISTEROFFICEID"].ToString(), dr["DOCTORID"].ToString(),Convert.ToDateTime(dr["OPERATEDATE"]));
                    foreach (DataRow arrangeInfo_ in dsArranage.Tables[0].Rows)
                    {
                        if (Convert.ToDateTime(dr["OPERATEDATE"]).TimeOfDay > (TimeSpan)arrangeInfo_["ONDUTY"] &&
                            Convert.ToDateTime(dr["OPERATEDATE"]).TimeOfDay < (TimeSpan)arrangeInfo_["OFFDUTY"])
                        {
                            indexWorkType = arrangeInfo_["WORKTYPE"].ToString();
                       }
                    }
                    // The original doctor's count is adjusted for the shift found above. If no
                    // shift matched, an empty work type is passed.
                    aDAO.UpdateRegistMax(dr["REGISTEROFFICEID"].ToString(), dr["DOCTORID"].ToString(), indexWorkType, Convert.ToDateTime(dr["OPERATEDATE"]), 1);
                }

                // The new doctor must have an exam record. An empty result throws before any
                // change to the registration.
                string registerClass = examDAO.FindExambyUserID(doctorID).Tables[0].Rows[0]["EXAMINENAME"].ToString();
                // The registration row is moved only after the new doctor's exam record has been
                // found above.
                rDAO.UpdateRegisterInfo(registerID, officeID, doctorID);
                string queueNum;
                object queueID;
                // When triage desk queuing is on, the queue number is cleared so the triage desk
                // can assign one. When it is off, the next number for this office, doctor and
                // shift is taken now.
                if (Sylatro.Framework.Common.SystemInfo.SystemConfigs["是否启用分诊台排队"].DefaultValue == "1")
                {
                    queueNum = "";
                    queueID = DBNull.Value;
                }
                else
                {
                    ScheculMaxDAO scheculMaxDao = new ScheculMaxDAO(accessData);
                    // Convert.ToInt16 throws once the next number passes 32767, and that rolls
                    // back the change.
                    int intQueueId = Convert.ToInt16(scheculMaxDao.GetMaxNo(officeID, doctorID, "挂号", DateTime.Now, workType));
                    // queueNum is the text form and queueID the integer, and both go to
                    // UpdateSchedulInfo. When triage desk queuing is on, they are an empty string
                    // and DBNull.
                    queueNum = intQueueId.ToString();
                    queueID = intQueueId;
                }
                // The queue row receives the new office, the exam name as class text, the doctor,
                // the caller's workType and operatorID, and the queue number chosen above.
                schedulDAO.UpdateSchedulInfo(registerID, officeID, registerClass, doctorID, workType, operatorID, queueNum, queueID);

                // An office-level target, doctor "-1", changes no doctor counts. state chooses
                // which count goes up, and any other value changes neither count.
                if ("-1" != doctorID)
                {
                    //根据用户输入增加挂号统计相对应数据
                    if ("窗口挂号数" == state)
                    {//进行窗口挂号修改
                        // RecordUserArranage is called with four arguments here, while
                        // CancelRegister calls an overload with a fifth argument of -1.
                        aDAO.RecordUserArranage(officeID, doctorID, workType, date);
                    }
                    if ("特殊挂号数" == state)
                    {//进行特殊挂号修改
                        aDAO.UpdateExpertSpecialNum(officeID, doctorID, workType, date);
                    }
                }
                trans.Commit();
                
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }

        }
        /// <summary>
        /// 得到换号工作类别
        /// </summary>
        /// <param name="operateDate"></param>
        /// <param name="dsArranage"></param>
        /// <returns></returns>
        private string GetWorkType(DateTime operateDate, DataSet dsArranage)
        {
            // The first matching arrangement wins, so overlapping shifts resolve by row order.
            // Bounds are inclusive. If no shift matches, "" is returned, and the refund then
            // treats the shifts as different unless both sides are "".
            foreach (DataRow dr in dsArranage.Tables[0].Rows)
            {
                // A row with equal on-duty and off-duty times fails both tests, so it never
                // matches.
                if ((TimeSpan)dr["ONDUTY"] < (TimeSpan)dr["OFFDUTY"])
                {
                    if (operateDate.TimeOfDay >= (TimeSpan)dr["ONDUTY"] && operateDate.TimeOfDay <= (TimeSpan)dr["OFFDUTY"])
                    {
                        return dr["WORKTYPE"].ToString();
                    }
                }
                // When on duty is later than off duty, the shift crosses midnight. For example,
                // 22:00 to 06:00 matches 23:30 through the first branch and 02:00 through the
                // second.
                if ((TimeSpan)dr["ONDUTY"] > (TimeSpan)dr["OFFDUTY"])
                {
                    // A time in the last second before midnight, after 23:59:59, matches neither
                    // half.
                    if (operateDate.TimeOfDay >= (TimeSpan)dr["ONDUTY"] && operateDate.TimeOfDay <= Convert.ToDateTime("23:59:59").TimeOfDay)
                    {
                         return dr["WORKTYPE"].ToString();
                    }
                    else if (operateDate.TimeOfDay >= Convert.ToDateTime("0:00:00").TimeOfDay && operateDate.TimeOfDay <= (TimeSpan)dr["OFFDUTY"])
                    {
                        // The test leading here has a lower bound of midnight, which any TimeOfDay
                        // meets, so it comes down to being at or before OFFDUTY.
                        return dr["WORKTYPE"].ToString();
                    }
                }
            }

            // The empty string is also returned when the arrangement table has no rows.
            return "";
        }

        /// <summary>
        /// 查找日期区间每天大分类每天的挂号费金额统计
        /// </summary>
        /// <param name="startTime">开始日期</param>
        /// <param name="endTime">结束日期</param>
        /// <param name="IsHasJZ">是否包括急诊</param>
        /// <returns>每天的挂号信息报表统计</returns>
        public DataSet FindRegiterInfoByRegType(string startTime, string endTime,bool IsHasJZ)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                // IsHasJZ and the string dates are forwarded unchanged.
                return registerInfoDAO.FindRegiterInfoByRegType(startTime, endTime,IsHasJZ);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }

        }

        /// <summary>
        /// Doctor-level counterpart of FindRegiterInfoByRegType: it forwards the same string date
        /// range and IsHasJZ flag to FindDoctorRegisterAmount and rethrows failures as plain
        /// Exception with the original attached.
        /// </summary>
        public DataSet FindDoctorRegisterAmount(string startTime, string endTime, bool IsHasJZ)
        {

            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                return registerInfoDAO.FindDoctorRegisterAmount(startTime, endTime, IsHasJZ);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                accessData.Close();
            }
        
        
        }

         /// <summary>
        /// 根据用户查询全部科室
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="officeid"></param>
        /// <returns></returns>
        public DataSet GetPatientAllOffiec(DateTime startDate, DateTime endDate, int nPaggingBegin, int nPaggingEnd, string OFFICEID, bool IsAll, string DiagnoseId, string Filter)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerInfoDAO = new RegisterInfoDAO(accessData);
                // This adds DiagnoseId to the paged query, and the other paging arguments are
                // forwarded as in the seven-argument overload.
                return registerInfoDAO.GetPatientAllOffiec(startDate, endDate, nPaggingBegin, nPaggingEnd, OFFICEID, IsAll, DiagnoseId, Filter);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                accessData.Close();
            }
        }
        /// <summary>
        /// 根据病历号查找挂号信息
        /// </summary>
        /// <param name="NumberID"></param>
        /// <returns></returns>
        public DataSet GetByDiagnoseID(string NumberID)
        {
            IDataAccess accessData = DataAccessFactory.instance.CreateDataAccess();
            accessData.Open();
            try
            {
                RegisterInfoDAO registerDAO = new RegisterInfoDAO(accessData);
                // Unlike GetByRegisterID, failures here lose the inner exception.
                return registerDAO.GetByDiagnoseID(NumberID);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                accessData.Close();
            }
        }
    
    }
}
