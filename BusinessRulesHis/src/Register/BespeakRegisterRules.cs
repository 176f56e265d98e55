/*
 * Runs the appointment-booking workflow over a shared data-access layer. Most public methods
 * create an IDataAccess from the factory, open it, hand it to one or more DAOs and close it in
 * finally. The write methods also wrap their DAO calls in a SingleTransaction: they commit on
 * success, roll back on any exception and rethrow it as LogonException with the original kept as
 * the inner exception. The insert paths follow a fixed order: renumber the bookings with
 * UpdateRegisterID, settle each patient's DIAGNOSEID, insert the bookings, then either adjust
 * schedule counts or build queue rows in a SchedulData for SchedulDAO.QueueIn.
 * BespeakUpdateDiagnoseID is the only method that works on a connection it is given, so its
 * lookups and updates belong to the caller's transaction.
 */
using System;
using System.Data;
using Sylatro.Data;
using EntityDAO.His.Register;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;
using EntityDAO.His.Disjoin;
using EntityData.His.Disjoin;
using EntityDAO.His.ClinicDoctor;
using EntityDAO.His.CardClubManager;

namespace BusinessRules.His.Register
{
    /// <summary>
    /// Most methods with a try block turn every failure into LogonException, reads included, so
    /// callers catch that one type and read InnerException for the cause; BespeakUpdateDiagnoseID
    /// has no catch and lets exceptions reach the method that owns the transaction.
    /// </summary>
    public class BespeakRegisterRules
    {
        /// <summary>
        /// The class keeps no state, and every call opens and closes its own connection, except
        /// BespeakUpdateDiagnoseID, which uses the connection it is given.
        /// </summary>
        public BespeakRegisterRules()
        {
        }

        #region 插入预约挂号内容
        /// <summary>
        /// 插入预约挂号内容
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            // The connection is opened and the transaction begun before try, so the catch only
            // covers the DAO work and the commit.
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            SingleTransaction transac = new SingleTransaction(m_DataAccess);
            transac.Begin();
            try
            {
                BespeakRegisterDAO m_BespeakDAO = new BespeakRegisterDAO(m_DataAccess);

                // The rows are inserted exactly as the caller supplied them; nothing is
                // renumbered, no DIAGNOSEID is resolved and no schedule count changes, unlike
                // insertBespeakEntity.
                m_BespeakDAO.insertEntity(entityData);

                transac.Commit();
            }
            catch (Exception ex)
            {
                // Rollback undoes everything written on this connection since Begin. The
                // LogonException that follows keeps the original exception as its inner exception,
                // so its type and stack trace are not lost.
                transac.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Close runs after a commit, after a rollback and rethrow, and on success alike,
                // so no connection outlives the call.
                m_DataAccess.Close();
            }
        }
        #endregion

        #region 插入预约挂号内容
        /// <summary>
        /// 插入预约挂号内容,并返回收费数据集
        /// </summary>
        /// <param name="bespeakregisterinfodata"></param>
        /// <param name="patientInfoData"></param>
        /// <returns></returns>
        public SchedulData insertBespeakEntity(DataSet bespeakregisterinfodata, DataSet patientInfoData, bool isUsedByClinicDoctor)
        {
            // Every step below shares this one connection and transaction: renumbering, DIAGNOSEID
            // resolution, booking insert, quota updates, patient update and queueing. A failure at
            // any point undoes all of them.
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            SingleTransaction transac = new SingleTransaction(m_DataAccess);
            transac.Begin();
            try
            {
                // This is the method's result. Rows are added to it only in the clinic-doctor
                // block further down, so front-desk callers get it back with no rows.
                SchedulData schedulData = new SchedulData();
                BespeakRegisterDAO m_Detail = new BespeakRegisterDAO(m_DataAccess);
                // The schedule DAO is only used on the front-desk path, where each booking updates
                // the booked count of its schedule slot.
                ArranageRecordDAO m_ArranageRecordDAO = new ArranageRecordDAO(m_DataAccess);

                //重新给预约序号赋值（表明预约挂号来源于客户端预约挂号）(过来顺序不能乱)
                m_Detail.UpdateRegisterID(bespeakregisterinfodata);
                // The clinic-doctor branch rewrites the booking number prefix and the DIAGNOSEID
                // before the general record-number check below. Both steps read only the first
                // patient row, so every booking in the call is tied to that one patient.
                if (isUsedByClinicDoctor)
                {
                    string BespeakIDType = string.Empty;
                    // Only "J" in the first patient row's JKIND gives the "J" prefix; anything
                    // else, an empty value included, gives "C".
                    if (patientInfoData.Tables[0].Rows[0]["JKIND"].ToString() == "J")
                    {
                        BespeakIDType = "J";
                    }
                    else
                    {
                        BespeakIDType = "C";
                    }
                    //重新赋预约编号值
                    foreach (DataRow BespeakRow in bespeakregisterinfodata.Tables[0].Rows)
                    {
                        // For example, with prefix "J", a BESPEAKID of "C00042" becomes "J00042";
                        // the length stays the same. The edit remains pending in the caller's
                        // DataSet until AcceptChanges runs after the commit.
                        BespeakRow.BeginEdit();
                        // Remove(0, 1) replaces the first character with the prefix. An empty
                        // BESPEAKID makes Remove throw, and the whole booking rolls back.
                        BespeakRow["BESPEAKID"] = BespeakIDType + BespeakRow["BESPEAKID"].ToString().Remove(0, 1);
                        BespeakRow.EndEdit();
                    }
                    // When called from the clinic doctor, a record number containing "挂号" is
                    // treated as a placeholder and replaced with a generated one; otherwise the
                    // patient's number is copied onto every booking row.
                    if (patientInfoData.Tables[0].Rows[0]["DIAGNOSEID"].ToString().Contains("挂号"))
                    {
                        // The replacement number comes from BespeakRegisterDAO.UpdateDiagnoseID,
                        // which receives both DataSets and runs on the open transaction.
                        m_Detail.UpdateDiagnoseID(bespeakregisterinfodata, patientInfoData);
                    }
                    else
                    {
                        foreach (DataRow BespeakRow in bespeakregisterinfodata.Tables[0].Rows)
                        {
                            BespeakRow.BeginEdit();
                            // Only the first patient row's number is copied, even when
                            // patientInfoData holds more rows.
                            BespeakRow["DIAGNOSEID"] = patientInfoData.Tables[0].Rows[0]["DIAGNOSEID"].ToString();
                            BespeakRow.EndEdit();
                        }
                    }
                }
                //病历号生成规则（ShowCaseID） 如果病历号长度小于10则是临时病历号需要重新生成
                if (patientInfoData.Tables[0].Rows[0]["DIAGNOSEID"].ToString().Length < 10)
                {
                    // This check runs on both paths and reads the first patient row again, so it
                    // sees whatever the clinic step above left there. For example, a 6-character
                    // temporary number goes to UpdateDiagnoseID, and a 10-character number is
                    // copied unchanged onto each booking row.
                    m_Detail.UpdateDiagnoseID(bespeakregisterinfodata, patientInfoData);
                }
                else
                {
                    foreach (DataRow BespeakRow in bespeakregisterinfodata.Tables[0].Rows)
                    {
                        BespeakRow.BeginEdit();
                        BespeakRow["DIAGNOSEID"] = patientInfoData.Tables[0].Rows[0]["DIAGNOSEID"].ToString();
                        BespeakRow.EndEdit();
                    }
                }
                //插入预约挂号数据 
                m_Detail.insertEntity(bespeakregisterinfodata);
                //更新预约数
                if (!isUsedByClinicDoctor)
                {
                    // UpdateBespeakRecord is called once per booking row. Two rows for the same
                    // office, doctor, shift and date therefore update that slot twice. BESPEAKDATE
                    // is cut to its day part with .Date.
                    foreach (DataRow BespeakRow in bespeakregisterinfodata.Tables[0].Rows)
                    {
                        // Convert.ToDateTime throws on a DBNull BESPEAKDATE, and the whole booking
                        // then rolls back.
                        m_ArranageRecordDAO.UpdateBespeakRecord(BespeakRow["BESPEAKOFFICEID"].ToString(),
                            BespeakRow["BESPEAKDOCTORID"].ToString(), BespeakRow["WORKTYPE"].ToString(),
                            Convert.ToDateTime(BespeakRow["BESPEAKDATE"]).Date);
                    }
                }

                //更新病人信息
                PatientInfoDAO m_PatientInfoDAO = new PatientInfoDAO(m_DataAccess);
                // The patient rows are written after the bookings, on the same transaction, so any
                // changes made to patientInfoData by the caller or by the steps above are saved
                // together with the bookings or not at all.
                m_PatientInfoDAO.updateEntity(patientInfoData);

                // Queue rows are built after the bookings and the patient update, so each one
                // copies the DIAGNOSEID and BESPEAKID exactly as they were inserted.
                if (isUsedByClinicDoctor)
                {
                    bool IsPaiBan = false;
                    T_EXAMINEDAO myQueueIndexDAO = new T_EXAMINEDAO(m_DataAccess);
                    OperatorDAO myOperatorDAO = new OperatorDAO(m_DataAccess);
                    foreach (DataRow BespeakRow in bespeakregisterinfodata.Tables[0].Rows)
                    {
                        // NewRow only gives the row the SchedulData table schema; the row joins
                        // the table when Rows.Add runs at the end of the loop.
                        DataRow myRow = schedulData.Tables[0].NewRow();
                        // Each queue row takes its own serial number from F_SCHEDUL, padded on the
                        // left to 10 digits; for example "1234" becomes "0000001234".
                        myRow["COORDINATORID"] = MaxSerialNo.GetMaxSerialNo(m_DataAccess, "F_SCHEDUL").PadLeft(10, '0');
                        myRow["DIAGNOSEID"] = BespeakRow["DIAGNOSEID"];
                        // The EXAMINENAME lookup that follows takes the first row FindExambyUserID
                        // returns for the booking's doctor id. If it returns no row, Rows[0]
                        // throws and the whole booking rolls back.
                        myRow["OFFICEID"] = BespeakRow["BESPEAKOFFICEID"];
                        //医生编号
                        myRow["EXAMINENAME"] = myQueueIndexDAO.FindExambyUserID(BespeakRow["BESPEAKDOCTORID"].ToString()).Tables[0].Rows[0]["EXAMINENAME"].ToString();
                        myRow["REGISTERID"] = BespeakRow["BESPEAKID"];
                        myRow["SCHEDULTYPE"] = "预约";
                        // The class is decided from the first booking row only, so every row in
                        // one call gets the same class. A doctor id of "-1" means a department
                        // booking.
                        if (bespeakregisterinfodata.Tables[0].Rows[0]["BESPEAKDOCTORID"].ToString() != "-1")
                            myRow["REGISTERCLASS"] = "专家";
                        else myRow["REGISTERCLASS"] = "科室";
                        myRow["DOCTORID"] = BespeakRow["BESPEAKDOCTORID"];
                        // The call fields start empty: no calling doctor and no finish value.
                        // CALLTIME is set to DateTime.MinValue rather than DBNull.
                        myRow["CALLDOCTORID"] = System.DBNull.Value;
                        myRow["CALLFINISH"] = System.DBNull.Value;
                        myRow["CALLTIME"] = System.DateTime.MinValue;
                        myRow["OPERATORID"] = BespeakRow["OPERATORID"];
                        // PRIORITY is the same fixed value on every queue row, here and in the
                        // single-argument overload.
                        myRow["PRIORITY"] = "急诊";
                        // QUEUEDATE keeps only today's date, while QUEUETIME below keeps the full
                        // current time; both come from the local clock of the machine running this
                        // code.
                        myRow["QUEUEDATE"] = DateTime.Now.Date;
                        // On this path isUsedByClinicDoctor is always true, so the state is always
                        // "就诊" and the else branch never runs.
                        if (isUsedByClinicDoctor)
                        {
                            myRow["QUEUESTATE"] = "就诊";
                        }
                        else
                        {
                            myRow["QUEUESTATE"] = "等待";
                        }
                        myRow["QUEUETIME"] = System.DateTime.Now;
                        // Every new queue row starts with CANCELMARK 0.
                        myRow["CANCELMARK"] = 0;
                        // Rows are added one by one, so the returned set lists queue rows in the
                        // same order as the booking rows.
                        schedulData.Tables[0].Rows.Add(myRow);
                    }
                    // QueueIn runs on the booking connection, so the queue entries commit or roll
                    // back together with the bookings.
                    SchedulDAO queueDAO = new SchedulDAO(m_DataAccess);
                    // -1 is passed because isUsedByClinicDoctor is true whenever this line is
                    // reached; the other value only matters to the other callers of QueueIn.
                    queueDAO.QueueIn(schedulData, isUsedByClinicDoctor ? -1 : 1);
                }

                transac.Commit();

                // AcceptChanges runs only after a successful commit, so when the booking fails the
                // caller's DataSet still holds its pending edits, such as the rewritten numbers.
                bespeakregisterinfodata.AcceptChanges();

                // On the clinic-doctor path this holds one queue row per booking row; otherwise it
                // is empty.
                return schedulData;
            }
            catch (Exception ex)
            {
                transac.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        /// <summary>
        /// 插入预约挂号内容,并返回收费数据集
        /// </summary>
        /// <param name="bespeakregisterinfodata"></param>
        /// <param name="patientInfoData"></param>
        /// <returns></returns>
        public SchedulData insertBespeakEntity(DataSet bespeakregisterinfodata, DataSet patientInfoData)
        {
            // Defaults to the front-desk path: quotas are updated and nothing is queued.
            return insertBespeakEntity(bespeakregisterinfodata, patientInfoData, false);
        }
        /// <summary>
        /// 插入预约挂号内容,并返回收费数据集
        /// </summary>
        /// <param name="bespeakregisterinfodata"></param>
        /// <returns></returns>
        public SchedulData insertBespeakEntity(DataSet bespeakregisterinfodata)
        {
            // This variant takes no patient data. It renumbers the bookings, always gives them the
            // "C" prefix, inserts them and queues each one in the waiting state. No patient row is
            // read or written, and no schedule count changes.
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            SingleTransaction transac = new SingleTransaction(m_DataAccess);
            transac.Begin();
            try
            {
                SchedulData schedulData = new SchedulData();
                BespeakRegisterDAO m_Detail = new BespeakRegisterDAO(m_DataAccess);

                //重新给预约序号赋值（表明预约挂号来源于客户端预约挂号）(过来顺序不能乱)
                m_Detail.UpdateRegisterID(bespeakregisterinfodata);
                //重新赋预约编号值
                foreach (DataRow BespeakRow in bespeakregisterinfodata.Tables[0].Rows)
                {
                    BespeakRow.BeginEdit();
                    // For example, "X0042" becomes "C0042". An empty BESPEAKID makes Remove throw,
                    // and the whole call rolls back.
                    BespeakRow["BESPEAKID"] = "C" + BespeakRow["BESPEAKID"].ToString().Remove(0, 1);
                    BespeakRow.EndEdit();
                }
                //插入预约挂号数据 
                m_Detail.insertEntity(bespeakregisterinfodata);

                T_EXAMINEDAO myQueueIndexDAO = new T_EXAMINEDAO(m_DataAccess);
                OperatorDAO myOperatorDAO = new OperatorDAO(m_DataAccess);
                bool IsPaiBan=false;
                foreach (DataRow BespeakRow in bespeakregisterinfodata.Tables[0].Rows)
                {
                    DataRow myRow = schedulData.Tables[0].NewRow();
                    // GetMaxSerialNo is called once per queue row on the transaction's connection,
                    // and its result is padded to 10 characters with leading zeros.
                    myRow["COORDINATORID"] = MaxSerialNo.GetMaxSerialNo(m_DataAccess, "F_SCHEDUL").PadLeft(10, '0');
                    // DIAGNOSEID is copied from the booking rows as the caller supplied them,
                    // because this overload resolves no record numbers.
                    myRow["DIAGNOSEID"] = BespeakRow["DIAGNOSEID"];
                    myRow["OFFICEID"] = BespeakRow["BESPEAKOFFICEID"];
                    //医生编号
                    myRow["EXAMINENAME"] = myQueueIndexDAO.FindExambyUserID(BespeakRow["BESPEAKDOCTORID"].ToString()).Tables[0].Rows[0]["EXAMINENAME"].ToString();
                    myRow["REGISTERID"] = BespeakRow["BESPEAKID"];
                    myRow["SCHEDULTYPE"] = "预约";
                    // As in the overload above, the class comes from the first booking row and
                    // applies to every queue row.
                    if (bespeakregisterinfodata.Tables[0].Rows[0]["BESPEAKDOCTORID"].ToString() != "-1")
                        myRow["REGISTERCLASS"] = "专家";
                    else myRow["REGISTERCLASS"] = "科室";
                    myRow["DOCTORID"] = BespeakRow["BESPEAKDOCTORID"];
                    myRow["CALLDOCTORID"] = System.DBNull.Value;
                    myRow["CALLFINISH"] = System.DBNull.Value;
                    myRow["CALLTIME"] = System.DateTime.MinValue;
                    myRow["OPERATORID"] = BespeakRow["OPERATORID"];
                    myRow["PRIORITY"] = "急诊";
                    myRow["QUEUEDATE"] = DateTime.Now.Date;
                    // Queue rows here start in the waiting state, while the clinic-doctor path
                    // sets the in-visit state.
                    myRow["QUEUESTATE"] = "等待";
                    myRow["QUEUETIME"] = System.DateTime.Now;
                    myRow["CANCELMARK"] = 0;
                    schedulData.Tables[0].Rows.Add(myRow);
                }
                SchedulDAO queueDAO = new SchedulDAO(m_DataAccess);
                // QueueIn is called here without the direction argument, unlike the clinic doctor
                // path, which passes -1.
                queueDAO.QueueIn(schedulData);
                transac.Commit();

                // The "C"-prefixed numbers are marked as unchanged only after a successful commit;
                // on failure the catch runs instead and the edits stay pending.
                bespeakregisterinfodata.AcceptChanges();

                return schedulData;
            }
            catch (Exception ex)
            {
                transac.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        /// <summary>
        /// 插入预约挂号内容,并更新预约数
        /// </summary>
        /// <param name="bespeakregisterinfodata"></param>
        /// <param name="patientInfoData"></param>
        /// <param name="bespeakAmountRecord"></param>
        public void InsertEntity(DataSet bespeakregisterinfodata, DataSet patientInfoData, DataSet bespeakAmountRecord)
        {
            // This is the import path. It resolves patients, inserts the bookings and any new
            // patients, then sets remaining and walk-in counts for each slot listed in
            // bespeakAmountRecord, all in one transaction.
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            SingleTransaction transac = new SingleTransaction(m_DataAccess);
            transac.Begin();
            try
            {
                DataSet patientInfoData_New = null;
                BespeakRegisterDAO m_Detail = new BespeakRegisterDAO(m_DataAccess);
                ArranageRecordDAO m_BESPEAKAMOUNTRECORD = new ArranageRecordDAO(m_DataAccess);
                // This DAO only inserts the patients that BespeakUpdateDiagnoseID reports as new.
                PatientInfoDAO m_PatientInfoDAO = new PatientInfoDAO(m_DataAccess);

                // The record numbers have to be resolved before the bookings are inserted, because
                // the booking rows get their DIAGNOSEID values from this call.
                patientInfoData_New = BespeakUpdateDiagnoseID(bespeakregisterinfodata, patientInfoData, m_DataAccess);

                //插入预约挂号数据 
                m_Detail.insertEntity(bespeakregisterinfodata);

                //插入新病人信息
                if (patientInfoData_New.Tables[0].Rows.Count > 0)
                {
                    // patientInfoData_New holds only the rows that were given a fresh DIAGNOSEID,
                    // so patients already on file are not inserted a second time.
                    m_PatientInfoDAO.insertEntity(patientInfoData_New);
                }

                //更新预约数
                DataSet BESPEAKAMOUNTRECORD = null;
                // Each amount row must carry OFFICEID, DOCTORID, EXECDATE, WORKTYPE and
                // BESPOKEREMAIN. OFFICE and DOCTOR are read only to build the error message.
                foreach (DataRow BespeakRow in bespeakAmountRecord.Tables[0].Rows)
                {
                    // This assumes the slot exists. If FindArranageInfo returns no row, Rows[0]
                    // throws and the transaction rolls back.
                    BESPEAKAMOUNTRECORD = m_BESPEAKAMOUNTRECORD.FindArranageInfo(BespeakRow["OFFICEID"].ToString(), BespeakRow["DOCTORID"].ToString(), Convert.ToDateTime(BespeakRow["EXECDATE"]), BespeakRow["WORKTYPE"].ToString());
                    // The incoming remaining count may not be larger than the schedule's limit.
                    // The first failing slot aborts the whole import, and the rollback undoes
                    // bookings and patients already written.
                    if (Convert.ToInt32(BespeakRow["BESPOKEREMAIN"]) > Convert.ToInt32(BESPEAKAMOUNTRECORD.Tables[0].Rows[0]["BESPOKEMAX"]))
                    {
                        // The message names the office, doctor, schedule date and shift of the
                        // slot that failed, and reaches the caller wrapped in LogonException.
                        throw new Exception("科室：" + BespeakRow["OFFICE"].ToString() + "，医师：" + BespeakRow["DOCTOR"].ToString() + "，排班日期：" + BespeakRow["EXECDATE"].ToString() + "，班次：" + BespeakRow["WORKTYPE"].ToString() + " 的预约数大于预约限数，不能导入！");
                    }
                    // The slot's stored remaining count is updated with the incoming
                    // BESPOKEREMAIN, but only after the limit check above has passed for this row.
                    m_BESPEAKAMOUNTRECORD.UpdateBespokeRemain(BespeakRow["OFFICEID"].ToString(), BespeakRow["DOCTORID"].ToString(), BespeakRow["WORKTYPE"].ToString(), Convert.ToDateTime(BespeakRow["EXECDATE"]), Convert.ToInt32(BespeakRow["BESPOKEREMAIN"]));
                    // The schedule row is read again after the update so the walk-in limit is
                    // worked out from the stored values. For example, BESPOKEMAX 20 and
                    // BESPOKEREMAIN 5 set the walk-in limit to 15.
                    BESPEAKAMOUNTRECORD = m_BESPEAKAMOUNTRECORD.FindArranageInfo(BespeakRow["OFFICEID"].ToString(), BespeakRow["DOCTORID"].ToString(), Convert.ToDateTime(BespeakRow["EXECDATE"]), BespeakRow["WORKTYPE"].ToString());
                    // Both values come from the fresh read, so any change UpdateBespokeRemain made
                    // to the slot is reflected in the walk-in limit.
                    m_BESPEAKAMOUNTRECORD.UpdateRegistMax(BespeakRow["OFFICEID"].ToString(), BespeakRow["DOCTORID"].ToString(), BespeakRow["WORKTYPE"].ToString(), Convert.ToDateTime(BespeakRow["EXECDATE"]), Convert.ToInt32(BESPEAKAMOUNTRECORD.Tables[0].Rows[0]["BESPOKEMAX"]) - Convert.ToInt32(BESPEAKAMOUNTRECORD.Tables[0].Rows[0]["BESPOKEREMAIN"]));
                }

                //如果该科室被取消了此次预约，则去更新与该科室相关联的科室该班次该日期的预约限数
                DataRow dr = bespeakAmountRecord.Tables[0].Rows[0];
                // Only the first amount row's EXECDATE is used, so the related-slot pass covers
                // that one date even when the import spans several dates. An empty
                // bespeakAmountRecord has already thrown at Rows[0] on the line above and rolled
                // back the import.
                BESPEAKAMOUNTRECORD = m_BESPEAKAMOUNTRECORD.FindBespokeMainInfo(Convert.ToDateTime(dr["EXECDATE"]));
                // If FindBespokeMainInfo finds nothing for that date, no further limits change.
                if (BESPEAKAMOUNTRECORD.Tables[0].Rows.Count > 0)
                {
                    // Each row returned for the date has its walk-in limit raised to the full
                    // BESPOKEMAX of that row, so the loop needs OFFICEID, DOCTORID, WORKTYPE,
                    // EXECDATE and BESPOKEMAX in each returned row.
                    foreach (DataRow BespeakRow in BESPEAKAMOUNTRECORD.Tables[0].Rows)
                    {
                        // For each related slot on that date, the walk-in limit is set to its
                        // whole booking limit.
                        m_BESPEAKAMOUNTRECORD.UpdateRegistMax(BespeakRow["OFFICEID"].ToString(), BespeakRow["DOCTORID"].ToString(), BespeakRow["WORKTYPE"].ToString(), Convert.ToDateTime(BespeakRow["EXECDATE"]), Convert.ToInt32(BespeakRow["BESPOKEMAX"]));
                    }
                }

                transac.Commit();
            }
            catch (Exception ex)
            {
                transac.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

        #region 插入预约挂号内容,并返回预约数据
        /// <summary>
        /// 插入预约挂号内容,并返回插入的预约数据
        /// </summary>
        /// <param name="bespeakregisterinfodata"></param>
        /// <param name="patientInfoData"></param>
        public DataSet insertBespeakEntityReturn(DataSet bespeakregisterinfodata, DataSet patientInfoData)
        {
            // This goes through the two-argument overload, so the front-desk path runs: schedule
            // counts are updated, nothing is queued, and the empty SchedulData result is
            // discarded.
            insertBespeakEntity(bespeakregisterinfodata, patientInfoData);
            // The caller's own DataSet is returned. It already carries whatever the insert wrote
            // into its rows, such as DIAGNOSEID, with its changes accepted.
            return bespeakregisterinfodata;
        }
        #endregion
        #region 修改预约挂号内容
        /// <summary>
        /// 修改预约挂号内容
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            // The caller's rows are passed straight to the DAO update inside a transaction; no
            // numbering or schedule-count work happens here.
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            SingleTransaction transac = new SingleTransaction(m_DataAccess);
            transac.Begin();
            try
            {
                BespeakRegisterDAO m_BespeakDAO = new BespeakRegisterDAO(m_DataAccess);

                m_BespeakDAO.updateEntity(entityData);

                transac.Commit();
            }
            catch (Exception ex)
            {
                transac.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

        #region 删除预约挂号内容
        /// <summary>
        /// 删除预约挂号内容
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            SingleTransaction transac = new SingleTransaction(m_DataAccess);
            transac.Begin();
            try
            {
                BespeakRegisterDAO m_BespeakDAO = new BespeakRegisterDAO(m_DataAccess);

                // Deletion is left entirely to the DAO, inside one transaction. The schedule
                // counts are not touched here.
                m_BespeakDAO.deleteEntity(entityData);

                transac.Commit();
            }
            catch (Exception ex)
            {
                transac.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

        #region 通过主键查询预约挂号表信息
        /// <summary>
        /// 查询预约挂号表信息
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns>返回查询结果</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // This is a read without a transaction. The connection is opened before try, and Close
            // in finally runs after the result has been computed.
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                BespeakRegisterDAO m_BespeakDAO = new BespeakRegisterDAO(m_DataAccess);

                // A DataSet is disconnected, so the returned data stays usable after the
                // connection is closed in finally.
                return m_BespeakDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }

        }
        #endregion

        #region 通过预约ID和预约科室查询预约人数
        /// <summary>
        /// 通过预约ID和预约科室查询预约人数
        /// </summary>
        /// <param name="strBespeakID">预约ID</param>
        /// <param name="strOfficeID">预约科室</param>
        /// <returns>返回查询结果</returns>
        public DataSet FindByBespeakID(string strBespeakID, int strOfficeID)
        {
            // The office id is an int here and is passed on to the DAO unchanged, together with
            // the booking id.
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                BespeakRegisterDAO m_BespeakDAO = new BespeakRegisterDAO(m_DataAccess);

                return m_BespeakDAO.FindByBespeakID(strBespeakID, strOfficeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }

        }
        #endregion

        #region 查询病历内容
        /// <summary>
        /// 查询病历内容
        /// </summary>
        /// <param name="DiagnoseID">病历号</param>
        /// <returns>返回查询结果</returns>
        public DataSet FindByDiagnoseID(string DiagnoseID)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                BespeakRegisterDAO m_BespeakDAO = new BespeakRegisterDAO(m_DataAccess);

                // The lookup is by DIAGNOSEID only; the DataSet comes back as the DAO filled it.
                return m_BespeakDAO.FindByDiagnoseID(DiagnoseID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

        #region 取得当前票据号码
        /// <summary>
        /// 取得当前票据号码
        /// </summary>
        /// <param name="OperatorNo"></param>
        /// <param name="InvoiceType"></param>
        /// <param name="RemainNumber"></param>
        /// <returns></returns>
        public string GetCurrentInvoiceNumber(string OperatorNo, string InvoiceType, ref int RemainNumber)
        {
            // Open is inside try here, so a failure to open is also wrapped in LogonException; the
            // insert and update methods open before their try.
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                m_DataAccess.Open();
                BespeakRegisterDAO m_BespeakDAO = new BespeakRegisterDAO(m_DataAccess);
                // RemainNumber is passed on by ref, so any value the DAO assigns to it reaches the
                // caller along with the returned number.
                return m_BespeakDAO.GetCurrentInvoiceNumber(OperatorNo, InvoiceType, ref RemainNumber);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

        #region 取得预约挂号列表中的内容
        /// <summary>
        /// 取得预约挂号列表中的内容
        /// </summary>
        public DataSet GetBespeakRegisterData()
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                m_DataAccess.Open();
                BespeakRegisterDAO m_BespeakDAO = new BespeakRegisterDAO(m_DataAccess);
                // This overload and the two below differ only in the filter they pass on to the
                // DAO: none, a date, or a type and number pair.
                return m_BespeakDAO.GetBespeakRegisterData();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

        #region 取得预约挂号列表中的内容
        /// <summary>
        /// 取得预约挂号列表中的内容
        /// </summary>
        public DataSet GetBespeakRegisterData(DateTime Today)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                m_DataAccess.Open();
                BespeakRegisterDAO m_BespeakDAO = new BespeakRegisterDAO(m_DataAccess);
                // The DateTime is forwarded as given, time part included; any trimming to the date
                // is left to the DAO.
                return m_BespeakDAO.GetBespeakRegisterData(Today);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

        #region 取得预约挂号列表中的内容
        /// <summary>
        /// 取得预约挂号列表中的内容
        /// </summary>
        public DataSet GetBespeakRegisterData(string Type, string No)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                m_DataAccess.Open();
                BespeakRegisterDAO m_BespeakDAO = new BespeakRegisterDAO(m_DataAccess);
                return m_BespeakDAO.GetBespeakRegisterData(Type, No);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

        #region update状态 取消预约
        /// <summary>
        /// update状态，取消预约
        /// </summary>
        /// <param name="BespeakID">取消预约ID</param>
        public void CancelBespeak(string BespeakID)
        {
            // The cancellation runs in its own transaction and changes only the booking's status.
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            // Begin sits inside try here, so an error while starting the transaction also goes
            // through the catch and is wrapped.
            m_DataAccess.Open();
            SingleTransaction sngTran = new SingleTransaction(m_DataAccess);
            try
            {
                sngTran.Begin();
                BespeakRegisterDAO m_BespeakDAO = new BespeakRegisterDAO(m_DataAccess);
                m_BespeakDAO.CancelBespeak(BespeakID);

                sngTran.Commit();
            }
            catch (Exception ex)
            {
                sngTran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

        #region 树结构
        /// <summary>
        /// 树结构
        /// </summary>
        public DataSet GetTreeViewNodes()
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                m_DataAccess.Open();
                BespeakRegisterDAO m_BespeakDAO = new BespeakRegisterDAO(m_DataAccess);
                // The rows for the tree come from the DAO unchanged; no grouping or sorting is
                // done here.
                return m_BespeakDAO.GetTreeViewNodes();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

        #region 查找所有
        /// <summary>
        /// 查找所有
        /// </summary>
        /// <param name="bespeakId">预约ID</param>
        /// <returns>返回查询的结果集合</returns>
        public DataSet FindAll(string bespeakId)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                m_DataAccess.Open();
                BespeakRegisterDAO m_BespeakDAO = new BespeakRegisterDAO(m_DataAccess);
                // The booking id is the only filter, and an empty result is returned as is rather
                // than raising an error.
                return m_BespeakDAO.FindAll(bespeakId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

        #region 查询挂号表的内容
        /// <summary>
        /// 查询挂号表的内容
        /// </summary>
        /// <returns></returns>
        public DataSet FindBespeakRegisterData(DateTime date, int useMark, int cancelMark)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                m_DataAccess.Open();
                BespeakRegisterDAO m_BespeakDAO = new BespeakRegisterDAO(m_DataAccess);
                // useMark and cancelMark are forwarded unchanged, so callers choose the filter
                // values.
                return m_BespeakDAO.FindBespeakRegisterData(date, useMark, cancelMark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

        #region 动态搜索排班信息
        /// <summary>
        /// 动态搜索排班信息
        /// </summary>
        /// <returns></returns>
        public DataSet UpdateArranage(DateTime date, string workType, string yyys, string yyks, int i, int j)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                m_DataAccess.Open();
                BespeakRegisterDAO m_BespeakDAO = new BespeakRegisterDAO(m_DataAccess);
                // No transaction is started here. All six arguments are forwarded unchanged, and
                // the DAO's DataSet is returned.
                return m_BespeakDAO.UpdateArranage(date, workType, yyys, yyks, i, j);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

        #region 数据查询
        /// <summary>
        /// 查询预约挂号数据
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllBespeakRegData()
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                m_DataAccess.Open();
                BespeakRegisterDAO m_BespeakDAO = new BespeakRegisterDAO(m_DataAccess);
                return m_BespeakDAO.FindAllBespeakRegData();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

        #region 数据查询
        /// <summary>
        /// 通过票据号查询预约挂号数据
        /// </summary>
        /// <param name="invoiceID"></param>
        /// <returns></returns>
        public DataSet FindBespeakRegisterData(string invoiceID)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                m_DataAccess.Open();
                BespeakRegisterDAO m_BespeakDAO = new BespeakRegisterDAO(m_DataAccess);
                // The invoice id is the only filter passed to the DAO.
                return m_BespeakDAO.FindBespeakRegisterData(invoiceID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

        #region 查询预约挂号数据
        /// <summary>
        /// 通过科室、医生、日期、班次查询预约挂号数据
        /// </summary>
        /// <param name="officeId">科室代码</param>
        /// <param name="doctorId">医生代码</param>
        /// <param name="date">时间</param>
        /// <param name="workType">班次</param>
        /// <returns></returns>
        public DataSet FindBespeakRegisterData(string officeId, string doctorId, DateTime date, string workType)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                m_DataAccess.Open();
                BespeakRegisterDAO m_BespeakDAO = new BespeakRegisterDAO(m_DataAccess);
                // The four filters are forwarded unchanged, with the DateTime including its time
                // part.
                return m_BespeakDAO.FindBespeakRegisterData(officeId, doctorId, date, workType);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

        #region 更改医生
        /// <summary>
        /// 更改预约挂号医生
        /// </summary>
        /// <param name="bespeakData">预约挂号数据</param>
        /// <param name="officeID">科室代码</param>
        /// <param name="date">时间</param>
        /// <param name="doctorID">医生代码</param>
        /// <param name="workType">班次</param>
        /// <param name="amount">更改后预约限数</param>
        public void UpdateBespeakDoctor(DataSet bespeakData, string officeID, DateTime date, string doctorID, string workType, int amount)
        {
            // All the moves and the final count update share one transaction, so a failure on any
            // booking leaves every booking with its old doctor.
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            SingleTransaction sngTran = new SingleTransaction(m_DataAccess);
            sngTran.Begin();

            try
            {
                BespeakRegisterDAO m_BespeakDAO = new BespeakRegisterDAO(m_DataAccess);
                ArranageRecordDAO m_arrangeRecordDAO = new ArranageRecordDAO(m_DataAccess);
                // Each booking is moved to the new doctor, and the schedule counts go from the
                // booking's old doctor to the new one; BESPEAKDOCTORID is trimmed because the
                // stored value may carry padding.
                foreach (DataRow dr in bespeakData.Tables[0].Rows)
                {
                    // The booking is found by BESPEAKID and given the new doctorID and officeID.
                    m_BespeakDAO.UpdateBespeakDoctorByBespeakID(dr["BESPEAKID"].ToString(), doctorID,officeID);
                    // This runs once per booking. Moving three bookings from the same doctor
                    // therefore calls it three times with the same office, doctors, shift and
                    // date, and the constant first argument stays 1 on each call.
                    m_BespeakDAO.UpdateARRANAGERECORD(1, officeID, dr["BESPEAKDOCTORID"].ToString().Trim(), doctorID, workType, date);
                }

                // The new doctor's remaining count is then set once to the amount supplied by the
                // caller, after all the moves are done.
                m_arrangeRecordDAO.UpdateBespokeRemain(officeID, doctorID, workType, date, amount);
                
                // The commit covers the moves and the final remaining count together.
                sngTran.Commit();
            }
            catch (Exception ex)
            {
                sngTran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

        #region 通过票据ID和类型查询预约及挂号记录
        /// <summary>
        /// 通过票据ID和类型查询预约及挂号记录
        /// </summary>
        /// <param name="diagnoseID">票据ID</param>
        /// <returns></returns>
        public DataSet FindCardBespeakRegByDiagnoseID(string diagnoseID)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                m_DataAccess.Open();
                BespeakRegisterDAO m_BespeakDAO = new BespeakRegisterDAO(m_DataAccess);
                // The DIAGNOSEID is forwarded as given; an empty result is returned, not treated
                // as an error.
                return m_BespeakDAO.FindCardBespeakRegByDiagnoseID(diagnoseID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

        #region 根据身份证号FindAllByIdentityCard
        /// <summary>
        /// 根据身份证号FindAllByIdentityCard
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllByIdentityCard(string identityCard, DateTime date, int useMark, int cancelMark)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                m_DataAccess.Open();
                BespeakRegisterDAO m_BespeakDAO = new BespeakRegisterDAO(m_DataAccess);
                // The identity card, date and both marks are forwarded unchanged to the DAO.
                return m_BespeakDAO.FindAllByIdentityCard(identityCard, date, useMark, cancelMark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

        #region 根据就诊卡号FindAllByDiagnoseID
        /// <summary>
        /// 根据就诊卡号FindAllByDiagnoseID
        /// </summary>
        /// <param name="diagnoseID">1:FindAllDiagnoseIDBespeakRegData2:FindAllDiagnoseIDRegData</param>
        /// <returns></returns>
        public DataSet FindAllByDiagnoseID(string diagnoseID, DateTime date, int useMark, int cancelMark)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                m_DataAccess.Open();
                BespeakRegisterDAO m_BespeakDAO = new BespeakRegisterDAO(m_DataAccess);
                // Same filters as the identity-card lookup above, keyed by DIAGNOSEID instead.
                return m_BespeakDAO.FindAllByDiagnoseID(diagnoseID, date, useMark, cancelMark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

        #region 修改病历号（ShowCaseID）
        /// <summary>
        /// 修改病历号（ShowCaseID）
        /// </summary>
        /// <param name="bespeakregisterinfodata">预约挂号信息</param>
        /// <param name="patientInfoData">患者信息</param>
        /// <param name="data">传入正在进行的事务对象</param>
        /// <returns>患者挂号信息</returns>
        public DataSet BespeakUpdateDiagnoseID(DataSet bespeakregisterinfodata, DataSet patientInfoData, IDataAccess data)
        {
            // strDiagnoseID carries the number resolved for the current patient into tempdt and
            // the booking rows at the end of each pass. If several records match but none has a
            // card entry, it ends up holding the last record's number.
            string strDiagnoseID = "";
            string strIdentityCard = string.Empty;
            DataRow[] foundRow = null;
            DataSet patientIsNotNull = null;
            DataSet idCardBespeakRec = null;
            // Clone copies the schema only, so the result starts with no rows.
            DataSet patientInfoData_New = patientInfoData.Clone();
            // Both DAOs use the caller's connection, so every lookup and telephone update runs
            // inside the caller's transaction; this method never opens, commits or closes it.
            PatientInfoDAO m_PatientInfoDAO = new PatientInfoDAO(data);
            CardAuthorizationDAO m_CardAuthorizationDAO = new CardAuthorizationDAO(data);
            DataRow newRow = null;
            // tempdt is a local table with only the three columns the duplicate check and the
            // stamping need, and it is discarded when the method returns.
            DataTable tempdt = new DataTable();
            tempdt.Columns.Add("IDENTITYCARD", typeof(string));
            tempdt.Columns.Add("DIAGNOSEID", typeof(string));
            tempdt.Columns.Add("PATIENTNAME", typeof(string));
            DataSet patientTelephone;
            PatientInfoDAO m_TelephoneDAO;

            // Patient rows are handled in order, so the first row for a person settles that
            // person's number, and later duplicates add nothing.
            foreach (DataRow pInfoRow in patientInfoData.Tables[0].Rows)
            {
                // Patients already handled in this call are remembered in tempdt by name plus
                // identity card, so a patient who appears on several rows is resolved once; quotes
                // are doubled because the values are pasted into a DataTable.Select filter string.
                foundRow = tempdt.Select("PATIENTNAME = '" + pInfoRow["PATIENTNAME"].ToString().Replace("'", "''") + "' AND IDENTITYCARD = '" + pInfoRow["IDENTITYCARD"].ToString().Replace("'", "''") + "'");
                // A match means this name and card pair was already resolved earlier in the loop,
                // and its bookings were stamped then.
                if (foundRow.Length > 0)
                {
                    //如果该身份证之前已预约过挂号，则不进行处理
                }
                else
                {
                    // The first lookup matches existing patients on both identity card and name.
                    patientIsNotNull = m_PatientInfoDAO.FindPatientInfoCardIDIsNotNull(pInfoRow["IDENTITYCARD"].ToString(), pInfoRow["PATIENTNAME"].ToString());
                    if (patientIsNotNull.Tables[0].Rows.Count > 0)
                    {
                        // Among the matching records, the first one for which GetCardInfo returns
                        // a row is chosen, and the break ends the search there.
                        foreach (DataRow patientIsNotNullRow in patientIsNotNull.Tables[0].Rows)
                        {
                            // strDiagnoseID always holds the DIAGNOSEID of the current
                            // patientIsNotNullRow, so the phone below is read and written under it.
                            strDiagnoseID = patientIsNotNullRow["DIAGNOSEID"].ToString();
                            idCardBespeakRec = m_CardAuthorizationDAO.GetCardInfo(patientIsNotNullRow["DIAGNOSEID"].ToString(), 0);
                            if (idCardBespeakRec.Tables[0].Rows.Count > 0)
                            {
                                //电话为空时补上预约时登记的电话
                                patientTelephone = null;
                                m_TelephoneDAO = new PatientInfoDAO(data);
                                patientTelephone = m_TelephoneDAO.FindPatientInfoByDiagnoseid(strDiagnoseID);
                                // Rows[0] expects FindPatientInfoByDiagnoseid to find the record;
                                // an empty result throws to the caller. A DBNull TELEPHONE also
                                // gives "" through ToString, so it is filled in as well.
                                if ("" == patientTelephone.Tables[0].Rows[0]["TELEPHONE"].ToString())
                                {
                                    m_TelephoneDAO.UpdateTelephoneByDiagnoseID(strDiagnoseID, pInfoRow["TELEPHONE"].ToString());
                                }
                                break;
                            }
                        }
                    }
                    else
                    {
                        // The fallback matches on identity card alone and takes the first record's
                        // number even when the name differs.
                        patientIsNotNull = m_PatientInfoDAO.FindByIdentity(pInfoRow["IDENTITYCARD"].ToString());
                        if (patientIsNotNull.Tables[0].Rows.Count > 0)
                        {
                            patientTelephone = null;
                            m_TelephoneDAO = new PatientInfoDAO(data);
                            strDiagnoseID = patientIsNotNull.Tables[0].Rows[0]["DIAGNOSEID"].ToString();
                            //电话为空时补上预约时登记的电话
                            patientTelephone = m_TelephoneDAO.FindPatientInfoByDiagnoseid(strDiagnoseID);
                            // The same rule as above applies: only an empty or DBNull telephone is
                            // replaced with the one from the booking.
                            if ("" == patientTelephone.Tables[0].Rows[0]["TELEPHONE"].ToString())
                            {
                                m_TelephoneDAO.UpdateTelephoneByDiagnoseID(strDiagnoseID, pInfoRow["TELEPHONE"].ToString());
                            }
                        }
                        else
                        {
                            // A patient unknown by name and card and by card alone gets a fresh
                            // record number, and only this branch copies the row into the returned
                            // set, so the caller inserts just the truly new patients.
                            strDiagnoseID = MaxNumber.GetMaxDiagnoseID();
                            pInfoRow.BeginEdit();
                            pInfoRow["DIAGNOSEID"] = strDiagnoseID;      //替换临时就诊号
                            pInfoRow.EndEdit();
                            // ImportRow copies the row after the new DIAGNOSEID is written, so the
                            // returned copy already carries the real number, and so does the
                            // caller's own patientInfoData row.
                            patientInfoData_New.Tables[0].ImportRow(pInfoRow);
                        }
                    }
                    // This entry is added for every patient resolved here, so later duplicate rows
                    // for the same person are skipped without any lookup.
                    newRow = tempdt.NewRow();
                    newRow["IDENTITYCARD"] = pInfoRow["IDENTITYCARD"].ToString();
                    newRow["DIAGNOSEID"] = strDiagnoseID;
                    newRow["PATIENTNAME"] = pInfoRow["PATIENTNAME"].ToString();
                    tempdt.Rows.Add(newRow);

                    // Every booking row for this name and card pair is stamped with the resolved
                    // number; a booking whose name or card differs from its patient row by even
                    // one character keeps its old DIAGNOSEID.
                    foundRow = bespeakregisterinfodata.Tables[0].Select("PATIENTNAME = '" + pInfoRow["PATIENTNAME"].ToString().Replace("'", "''") + "' AND IDENTITYCARD = '" + pInfoRow["IDENTITYCARD"].ToString().Replace("'", "''") + "'");
                    // foundRow is reused here for booking rows. An empty match leaves every
                    // booking unchanged for this patient.
                    if (foundRow.Length > 0)
                    {
                        foreach (DataRow temprow in foundRow)
                        {
                            temprow.BeginEdit();
                            temprow["DIAGNOSEID"] = strDiagnoseID;
                            temprow.EndEdit();
                        }
                    }
                }
            }
            // The returned set holds only patients who were given a new number in this call; an
            // empty set means every patient was already on file.
            return patientInfoData_New;
        }
        #endregion

        #region 将预约数为零的挂号表记录修改为当前预约数并重新生成预约编号
        /// <summary>
        /// 将预约数为零的挂号表记录修改为当前预约数并重新生成预约编号
        /// </summary>
        /// <param name="entityData">预约挂号信息</param>
        /// <param name="WORKTYPE">班次</param>
        /// <param name="EXECDATE">排班日期</param>
        /// <param name="BESPOKEREMAIN">预约数</param>
        public void ChangeEntity(DataSet entityData, string WORKTYPE, DateTime EXECDATE, int BESPOKEREMAIN)
        {
            // The bookings are renumbered, inserted and their schedule slot updated through
            // UpdateBespokeBeclinic, all within one transaction.
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            SingleTransaction transac = new SingleTransaction(m_DataAccess);
            transac.Begin();
            try
            {
                BespeakRegisterDAO m_BespeakDAO = new BespeakRegisterDAO(m_DataAccess);
                ArranageRecordDAO m_ArranageRecordDAO = new ArranageRecordDAO(m_DataAccess);

                //重新给预约序号赋值（表明预约挂号来源于客户端预约挂号）(过来顺序不能乱)
                BespeakRegisterDAO m_BespeakRegisterDAO = new BespeakRegisterDAO(m_DataAccess);
                // Renumbering has to come before the insert, because the inserted rows carry the
                // numbers it assigns.
                m_BespeakRegisterDAO.UpdateRegisterID(entityData);

                //插入预约挂号数据 
                m_BespeakDAO.insertEntity(entityData);

                // The schedule row is picked using the first booking row's office and doctor only,
                // so every row is expected to belong to the same slot.
                m_ArranageRecordDAO.UpdateBespokeBeclinic(entityData.Tables[0].Rows[0]["BESPEAKOFFICEID"].ToString(), entityData.Tables[0].Rows[0]["BESPEAKDOCTORID"].ToString(), WORKTYPE, EXECDATE);

                // The insert and the slot update commit together.
                transac.Commit();
            }
            catch (Exception ex)
            {
                transac.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

        #region  根据科室医生日期查询预约记录
        /// <summary>
        /// This read forwards office, doctor, date and DIAGNOSEID to the DAO without a transaction.
        /// </summary>
        public DataSet FindBespeakRegisterinfo(string officeId, string doctorId, DateTime date, string DIAGNOSEID)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                m_DataAccess.Open();
                BespeakRegisterDAO m_BespeakDAO = new BespeakRegisterDAO(m_DataAccess);
                return m_BespeakDAO.FindBespeakRegisterinfo(officeId, doctorId, date, DIAGNOSEID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        #endregion

        #region 修改预约信息
        /// <summary>
        /// Office, doctor and DIAGNOSEID are forwarded to the DAO update inside a transaction.
        /// </summary>
        public void updateBespeakRegisterinfo(string officeId, string doctorId, string DIAGNOSEID)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            // Unlike the other write methods, this one never calls Open before Begin.
            SingleTransaction sngTran = new SingleTransaction(m_DataAccess);
            try
            {
                sngTran.Begin();
                BespeakRegisterDAO m_BespeakDAO = new BespeakRegisterDAO(m_DataAccess);
                // The DAO works on m_DataAccess as created by the factory on the line that builds
                // it.
                m_BespeakDAO.updateBespeakRegisterinfo(officeId, doctorId, DIAGNOSEID);
                sngTran.Commit();
            }
            catch (Exception ex)
            {
                sngTran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

        #region 查询是否有预约信息
        /// <summary>
        /// The count comes from the data layer unchanged; callers decide what zero means.
        /// </summary>
        public int SelctBespeakRegisterinfo(string officeId, string doctorId, string DIAGNOSEID)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                m_DataAccess.Open();
                BespeakRegisterDAO m_BespeakDAO = new BespeakRegisterDAO(m_DataAccess);
                // The count is returned straight from the DAO while the connection is still open,
                // before finally closes it.
                return m_BespeakDAO.SelctBespeakRegisterinfo(officeId, doctorId, DIAGNOSEID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion
    }
}
