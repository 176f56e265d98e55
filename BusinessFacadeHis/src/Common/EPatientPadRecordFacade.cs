/*
 * Exposes patient medical-record operations and record-lending operations to callers, possibly in
 * another application domain since the class derives from MarshalByRefObject. Every method builds
 * a new EPatientPadRecordRules or EPadRecordLendRules object, forwards its arguments unchanged and
 * returns that object's result as is; the lending methods in the region use the second rules
 * class. The class keeps no fields, so consecutive calls such as a lock followed by a status
 * update run on separate rules instances, with no shared state or transaction added here. Every
 * exception is rethrown as a LogonException carrying the original message and exception.
 */
using System;
using System.Collections;
using System.Data;
using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;
using EntityData.His.ErpPad;
using BusinessRules.His.ErpPad;

namespace BusinessFacade.His.Common
{
    public class EPatientPadRecordFacade : MarshalByRefObject
    {
        public EPatientPadRecordFacade()
        { }

        /// <summary>
        /// Unlike the other write methods, insert returns a DataSet: whatever the rules object
        /// produces is handed back without inspection, so a null from it reaches the caller as
        /// null. The record DataSet and the EIdiographrecordData entity travel together in the same
        /// call.
        /// </summary>
        public DataSet insertEntity(DataSet entityData, EIdiographrecordData entity)
        {
            try
            {
                EPatientPadRecordRules rules = new EPatientPadRecordRules();
                return rules.insertEntity(entityData, entity);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Takes the same pair as insert but returns nothing, so a caller that needs the stored
        /// state afterwards has to query it with one of the find methods.
        /// </summary>
        public void updateEntity(DataSet entityData, EIdiographrecordData entity)
        {
            try
            {
                EPatientPadRecordRules rules = new EPatientPadRecordRules();
                rules.updateEntity(entityData, entity);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Deletion by DataSet; the string overload below removes by record number instead. A
        /// literal null argument matches both overloads equally and does not compile without a
        /// cast.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                EPatientPadRecordRules rules = new EPatientPadRecordRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// The record number string is forwarded as given; empty or null values are not checked
        /// here and reach the rules object unchanged.
        /// </summary>
        public void deleteEntity(string padrecordno)
        {
            try
            {
                EPatientPadRecordRules rules = new EPatientPadRecordRules();
                rules.deleteEntity(padrecordno);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 根据主键查询
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Three FindByPrimaryKey overloads exist and the compiler picks by static argument
            // type, so a string goes to the string overload, an ArrayList to the ArrayList one,
            // and only other types or values typed as object reach this one. A bare null is
            // ambiguous between the string and ArrayList versions and needs a cast.
            try
            {
                EPatientPadRecordRules rules = new EPatientPadRecordRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 根据主键查询
        /// </summary>
        public DataSet FindByPrimaryKey(string strKeyValue)
        {
            try
            {
                // Reached for any argument statically typed string, even when the caller meant the
                // object overload.
                EPatientPadRecordRules rules = new EPatientPadRecordRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 根据主键查询
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                // The list is passed through untouched; its count and contents are not checked
                // here.
                EPatientPadRecordRules rules = new EPatientPadRecordRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
    /// <summary>
    /// 获取病历名称列表
    /// </summary>
    /// <param name="InHosId">住院号</param>
    /// <param name="CurrentInHosMark">住院次数</param>
    /// <returns></returns>
    public DataSet FindPatientPadRecord(string InHosId, string CurrentInHosMark)
    {
        try
        {
            // FindPatientPadRecord has four overloads told apart only by how many strings they
            // take: none, one doctor ID, inpatient ID plus admission count, or those two plus a
            // record-name ID. Here the admission count travels as a string, while several later
            // methods take it as int.
            EPatientPadRecordRules rules = new EPatientPadRecordRules();
            return rules.FindPatientPadRecord(InHosId, CurrentInHosMark);
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }

    /// <summary>
    /// 根据医师获得病历
    /// </summary>
    /// <param name="DoctorID"></param>
    /// <returns></returns>
    public DataSet FindPatientPadRecord(string DoctorID)
    {
        try
        {
            // Single-string overload; any one string argument lands here as the doctor ID, so
            // passing an inpatient ID alone would query by doctor instead.
            EPatientPadRecordRules rules = new EPatientPadRecordRules();
            return rules.FindPatientPadRecord(DoctorID);
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }

    /// <summary>
    /// 获取待提交的病历
    /// </summary>
    /// <returns></returns>
    public DataSet FindPatientPadRecord()
    {
        try
        {
            // Parameterless overload; no filter is sent, so the selection of pending records is
            // decided by the rules object.
            EPatientPadRecordRules rules = new EPatientPadRecordRules();
            return rules.FindPatientPadRecord();
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }

    }

    /// <summary>
    /// 根据状态获取病历
    /// </summary>
    /// <returns></returns>
    public DataSet FindSubmitPatientPad()
    {
        try
        {
            // No state is passed in; which records qualify is decided entirely by the rules
            // object.
            EPatientPadRecordRules rules = new EPatientPadRecordRules();
            return rules.FindSubmitPatientPad();
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }


    /// <summary>
    /// 获得病历名称列表 (去除重复记录)
    /// </summary>
    /// <param name="InHosId">住院号</param>
    /// <param name="CurrentInHosMark">住院次数</param>
    /// <returns></returns>
    public DataSet FindPadName(string InHosId, string CurrentInHosMark)
    {
        try
        {
            // Two-string FindPadName; the one-string overload below takes a doctor ID, so argument
            // count alone selects the lookup key.
            EPatientPadRecordRules rules = new EPatientPadRecordRules();
            return rules.FindPadName(InHosId, CurrentInHosMark);
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }

    /// <summary>
    /// 根据病人住院号、住院次数、病历名称获取病历列表
    /// </summary>
    /// <param name="InHosId"></param>
    /// <param name="CurrentInHosMark"></param>
    /// <param name="PadNameID"></param>
    /// <returns></returns>
    public DataSet FindPatientPadRecord(string InHosId, string CurrentInHosMark, string PadNameID)
    {
        try
        {
            // Three-string form; compare FindPatientPadRecordByPadNameID further down, which takes
            // the same keys with the admission count as int.
            EPatientPadRecordRules rules = new EPatientPadRecordRules();
            return rules.FindPatientPadRecord(InHosId, CurrentInHosMark, PadNameID);
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }

    /// <summary>
    /// 根据管床医生获得病历名称列表
    /// </summary>
    /// <param name="RegisterDoctorID"></param>
    /// <returns></returns>
    public DataSet FindPadName(string RegisterDoctorID)
    {
        try
        {
            // Name list by responsible doctor; the office-based lookup is a separately named
            // method and cannot be an overload, since both take one string.
            EPatientPadRecordRules rules = new EPatientPadRecordRules();
            return rules.FindPadName(RegisterDoctorID);
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }

    /// <summary>
    /// 根据科室获得病历名称列表
    /// </summary>
    /// <param name="inHosOfficeID"></param>
    /// <returns></returns>
    public DataSet FindPadNameByOffice(string inHosOfficeID)
    {
        try
        {
            EPatientPadRecordRules rules = new EPatientPadRecordRules();
            return rules.FindPadNameByOffice(inHosOfficeID);
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }

    /// <summary>
    ///	锁定病历
    /// </summary>
    public int LockPatientPadRecord(string InHosId, string CurrentInHosMark, string PadNameID,string OperateID)
    {
        try
        {
            // Returns the rules object's int unchanged; the facade gives the value no meaning of
            // its own, so callers read it as the rules layer defines it. Lock and unlock take the
            // same four strings, including the operator ID.
            EPatientPadRecordRules rules = new EPatientPadRecordRules();
            return rules.LockPatientPadRecord(InHosId, CurrentInHosMark, PadNameID, OperateID);            
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }

    /// <summary>
    ///	解锁病历
    /// </summary>
    public int UnLockPatientPadRecord(string InHosId, string CurrentInHosMark, string PadNameID,string OperateID)
    {
        try
        {
            // Mirror of the lock call; running both on one facade still uses two separate rules
            // instances, so nothing ties a lock to its later unlock except the arguments.
            EPatientPadRecordRules rules = new EPatientPadRecordRules();
            return rules.UnLockPatientPadRecord(InHosId, CurrentInHosMark, PadNameID, OperateID);
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }
    /// <summary>
    /// 修改病历状态
    /// </summary>
    /// <param name="PadState">病历状态</param>
    /// <param name="PadRecordNo">病历编号</param>
    /// <returns></returns>
    public int UpdatePadStat(int PadState, string PadRecordNo, string OperateID)
    {
        try
        {
            // Argument order is state, record number, operator; the state is an int here while
            // SubmitAllEPad takes its state as a string.
            EPatientPadRecordRules rules = new EPatientPadRecordRules();
            return rules.UpdatePadStat(PadState, PadRecordNo, OperateID);
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }

    /// <summary>
    /// 查看未提交的病历
    /// </summary>
    /// <returns></returns>
    public DataSet FindAllNoSubmit(string type, string itemid)
    {
        try
        {
            // type and itemid are passed on as plain strings with no validation here.
            EPatientPadRecordRules rules = new EPatientPadRecordRules();
            return rules.FindAllNoSubmit(type, itemid);
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }

    /// <summary>
    /// Pending-record search by patient name; the name goes through unchanged, so partial or empty
    /// names behave however the rules object treats them.
    /// </summary>
    public DataSet FindNoSubmitByPatient(string patientname)
    {
        try
        {
            EPatientPadRecordRules rules = new EPatientPadRecordRules();
            return rules.FindNoSubmitByPatient(patientname);
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }

    /// <summary>
    /// 查看已经提交的病历
    /// </summary>
    /// <returns></returns>
    public DataSet FindAllHasSubmit(string type, string itemid)
    {
        try
        {
            // Two-argument form; the five-argument overload below adds a date range and a state
            // list.
            EPatientPadRecordRules rules = new EPatientPadRecordRules();
            return rules.FindAllHasSubmit(type, itemid);
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }

    /// <summary>
    /// Submitted-record search by patient name, forwarded as is.
    /// </summary>
    public DataSet FindHasSubmitByPatientName(string patientname)
    {
        try
        {
            EPatientPadRecordRules rules = new EPatientPadRecordRules();
            return rules.FindHasSubmitByPatientName(patientname);
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }

    /// <summary>
    /// Adds start and end times and a state array to the two-string filter; the facade does not
    /// check that start precedes end or that the array is non-null, so such cases reach the rules
    /// object unchanged.
    /// </summary>
    public DataSet FindAllHasSubmit(string type, string itemid, DateTime start, DateTime end, string[] state)
    {
        try
        {
            EPatientPadRecordRules rules = new EPatientPadRecordRules();
            return rules.FindAllHasSubmit(type, itemid, start, end, state);
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }

    public DataSet SupperFindPadRecord(string type, string inputid)
    {
        try
        {
            EPatientPadRecordRules rules = new EPatientPadRecordRules();
            // Forwards type and inputid unchanged and returns the rules result as is.
            return rules.SupperFindPadRecord(type, inputid);
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }

    /// <summary>
    /// 查找超时的病历
    /// </summary>
    /// <param name="inhosstat">住院状态</param>
    /// <returns></returns>
    public DataSet FindOverTime(string inhosstat, string padtype, int times, string officeid, DateTime startTime, DateTime endTime)
    {
        try
        {
            // Six arguments go through in the order they arrive, including the int times and the
            // start and end DateTime values; no range check happens here.
            EPatientPadRecordRules rules = new EPatientPadRecordRules();
            return rules.FindOverTime(inhosstat, padtype, times, officeid, startTime, endTime);
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }

    public DataSet FindOverTimebyDoctor(string docotrid)
    {
        try
        {
            // The doctor ID is forwarded as the single filter.
            EPatientPadRecordRules rules = new EPatientPadRecordRules();
            return rules.FindOverTimebyDoctor(docotrid);
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }

    /// <summary>
    /// 出院病人病历集体提交
    /// </summary>
    /// <returns>成功提交病历数</returns>
    public int SubmitAllEPad(string inHosID, string inHosTimes, string padstate)
    {
        try
        {
            // Returns the int from the rules object, which the summary describes as the count of
            // submitted records; the admission count and the state both travel as strings here.
            EPatientPadRecordRules rules = new EPatientPadRecordRules();
            return rules.SubmitAllEPad(inHosID, inHosTimes, padstate);
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }

    #region "借阅附加方法"
    public void insertEPadRecordLendEntity(DataSet entityData)
    {
        try
        {
            // Lending operations from here to the region end use EPadRecordLendRules, a rules
            // class separate from the one the record methods use, though both are reached through
            // this one facade.
            EPadRecordLendRules rules = new EPadRecordLendRules();
            rules.insertEntity(entityData);
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }
    public void updateEPadRecordLendEntity(DataSet entityData)
    {
        try
        {
            EPadRecordLendRules rules = new EPadRecordLendRules();
            rules.updateEntity(entityData);
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }
    public void deleteEPadRecordLendEntity(DataSet entityData)
    {
        try
        {
            EPadRecordLendRules rules = new EPadRecordLendRules();
            // Update and delete of lending rows take only a DataSet; this facade offers no
            // key-based delete for lending as it does for records.
            rules.deleteEntity(entityData);
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }
    /// <summary>
    /// 根据主键查询
    /// </summary>
    public DataSet FindEPadRecordLendByPrimaryKey(object strKeyValue)
    {
        try
        {
            EPadRecordLendRules rules = new EPadRecordLendRules();
            // Lending keys use separately named methods rather than overloads of FindByPrimaryKey,
            // since the record overloads already take object and ArrayList and the same signatures
            // cannot appear twice.
            return rules.FindByPrimaryKey(strKeyValue);
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }
    /// <summary>
    /// 根据主键查询
    /// </summary>
    public DataSet FindEPadRecordLendByPrimaryKey(ArrayList KeyValue)
    {
        try
        {
            EPadRecordLendRules rules = new EPadRecordLendRules();
            return rules.FindByPrimaryKey(KeyValue);
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }

    /// <summary>
    /// 撤销借阅
    /// </summary>
    /// <param name="inhosid"></param>
    /// <param name="inhostimes"></param>
    /// <param name="doctorid"></param>
    public void DeleteLend(string inhosid, int inhostimes, string doctorid)
    {
        try
        {
            EPadRecordLendRules rules = new EPadRecordLendRules();
            // DeleteLend, CheckLend and ExistLend share the argument shape inpatient ID, int
            // admission count, doctor ID; with no state on the facade, each call stands alone and
            // the caller must supply the same triple each time.
            rules.DeleteLend(inhosid, inhostimes, doctorid);
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }

    /// <summary>
    /// 签察借阅
    /// </summary>
    /// <param name="inhosid"></param>
    /// <param name="inhostimes"></param>
    /// <param name="doctorid"></param>
    public void CheckLend(string inhosid, int inhostimes, string doctorid)
    {
        try
        {
            EPadRecordLendRules rules = new EPadRecordLendRules();
            // Returns nothing, so any outcome the caller needs has to be read afterwards, for
            // example through ExistLend.
            rules.CheckLend(inhosid, inhostimes, doctorid);
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }

    /// <summary>
    /// 查询是否存在借阅,返回状态
    /// </summary>
    /// <returns></returns>
    public int ExistLend(string inhosid, int inhostimes, string doctorid)
    {
        try
        {
            EPadRecordLendRules rules = new EPadRecordLendRules();
            // The int is the rules object's status code passed back unchanged.
            return rules.ExistLend(inhosid, inhostimes, doctorid);
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }

    /// <summary>
    /// 根据用户查看当前借阅情况
    /// </summary>
    /// <returns></returns>
    public DataSet FindAllLendbyUser(string doctorid)
    {
        try
        {
            EPadRecordLendRules rules = new EPadRecordLendRules();
            // Doctor ID alone; FindAllLend further down adds a state filter to the same key.
            return rules.FindAllLendbyUser(doctorid);
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }

    /// <summary>
    /// 根据状态变量返回借阅
    /// </summary>
    /// <param name="state"></param>
    /// <returns></returns>
    public DataSet FindAllLendbyState(int state)
    {
        try
        {
            EPadRecordLendRules rules = new EPadRecordLendRules();
            // The state int is forwarded without range checks.
            return rules.FindAllLendbyState(state);
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }

    /// <summary>
    /// 清理超时的借阅记录
    /// </summary>
    public void CleanOvertime()
    {
        try
        {
            EPadRecordLendRules rules = new EPadRecordLendRules();
            // Takes no arguments, so what counts as overtime is decided entirely by the rules
            // object; the facade only relays any failure as a LogonException.
            rules.CleanOvertime();
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }
    /// <summary>
    /// 根据用户代码查找借阅
    /// </summary>
    /// <param name="doctorid"></param>
    /// <returns></returns>
    public DataSet FindAllLend(string doctorid, int state)
    {
        try
        {
            EPadRecordLendRules rules = new EPadRecordLendRules();
            // Doctor ID plus state, both forwarded in the order received.
            return rules.FindAllLend(doctorid, state);
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }
    #endregion

    /// <summary>
    /// 根据病历编号获得锁定状态
    /// </summary>
    /// <param name="padRecordNo">病历编号</param>
    /// <returns>锁定状态</returns>
    public int GetIsLockByPadRecordNo(string padRecordNo)
    {
        try
        {
            // Back to EPatientPadRecordRules after the lending region; the lock value comes back
            // as an int straight from it.
            EPatientPadRecordRules rules = new EPatientPadRecordRules();
            return rules.GetIsLockByPadRecordNo(padRecordNo);
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }

    /// <summary>
    /// 根据病历编号改变病历锁定状态
    /// </summary>
    /// <param name="padRecordNo">病历编号</param>
    /// <param name="isLock">锁定状态</param>
    /// <param name="lockDoctor">锁定病历医生</param>
    /// <param name="lockDate">锁定时间</param>
    /// <returns></returns>
    public int ChangeIsLockStatusByPadRecordNo(string padRecordNo, int isLock, string lockDoctor, DateTime lockDate)
    {
        try
        {
            EPatientPadRecordRules rules = new EPatientPadRecordRules();
            // Four-argument form keyed by record number: record number, lock flag, locking doctor,
            // lock time.
            return rules.ChangeIsLockStatusByPadRecordNo(padRecordNo, isLock, lockDoctor, lockDate);
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }

    /// <summary>
    /// 根据病人编号、住院次数改变病历锁定状态
    /// </summary>
    /// <param name="inhosID">病人编号</param>
    /// <param name="inhosTimes">住院次数</param>
    /// <param name="isLock">锁定状态</param>
    /// <param name="lockDoctor">锁定病历医生</param>
    /// <param name="lockDate">锁定时间</param>
    /// <returns></returns>
    public int ChangeIsLockStatusByPadRecordNo(string inhosID, int inhosTimes, int isLock, string lockDoctor, DateTime lockDate)
    {
        try
        {
            EPatientPadRecordRules rules = new EPatientPadRecordRules();
            // Same name, five arguments, keyed by inpatient ID and int admission count instead of
            // record number; a call such as (id, 3, 1, doctor, time) binds here by argument count,
            // with 3 as the admission count and 1 as the lock flag.
            return rules.ChangeIsLockStatusByPadRecordNo(inhosID, inhosTimes, isLock, lockDoctor, lockDate);
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }

    /// <summary>
    /// 根据病人编号、住院次数获得病历信息
    /// </summary>
    /// <param name="inHosID">病人编号</param>
    /// <param name="inHosTimes">住院次数</param>
    /// <returns></returns>
    public DataSet FindPadRecordByInHosIDAndCurrentInHosMark(string inHosID, int inHosTimes)
    {
        try
        {
            EPatientPadRecordRules rules = new EPatientPadRecordRules();
            // The admission count is an int here, unlike the string used by FindPatientPadRecord.
            return rules.FindPadRecordByInHosIDAndCurrentInHosMark(inHosID, inHosTimes);
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }

    /// <summary>
    /// 根据病人编号，住院次数更新病历中病程开始和结束行号
    /// </summary>
    /// <param name="inHosID"></param>
    /// <param name="inHosTimes"></param>
    /// <param name="startLineIndex"></param>
    /// <param name="addLine"></param>
    /// <returns></returns>
    public int UpdateStarAndEndLineIndex(string inHosID, int inHosTimes, int startLineIndex, int addLine)
    {
        try
        {
            EPatientPadRecordRules rules = new EPatientPadRecordRules();
            // startLineIndex and addLine go through as given; the facade computes nothing from
            // them and returns the rules object's int unchanged.
            return rules.UpdateStarAndEndLineIndex(inHosID, inHosTimes, startLineIndex, addLine);
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }

    /// <summary>
    /// 根据病人住院号、住院次数、病历名称ID获取病历列表
    /// </summary>
    /// <param name="InHosId"></param>
    /// <param name="Inhostimes"></param>
    /// <param name="PadNameID"></param>
    /// <returns></returns>
    public DataSet FindPatientPadRecordByPadNameID(string InHosId,int Inhostimes,  string PadNameID)
    {
        try
        {
            EPatientPadRecordRules rules = new EPatientPadRecordRules();
            // Same three keys as the three-string FindPatientPadRecord, but with the admission
            // count typed int.
            return rules.FindPatientPadRecordByPadNameID(InHosId, Inhostimes, PadNameID);
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }

    /// <summary>
    /// 根据病人编号、住院次数、病历模板类型编号获取患者处方
    /// </summary>
    /// <param name="InHosId"></param>
    /// <param name="Inhostimes"></param>
    /// <param name="MedrecID"></param>
    /// <returns></returns>
    public DataSet FindPatientPadRecordByMedrecID(string InHosId, int Inhostimes, string MedrecID)
    {
        try
        {
            EPatientPadRecordRules rules = new EPatientPadRecordRules();
            // The third key is a template type ID rather than a record-name ID; otherwise the same
            // pass-through.
            return rules.FindPatientPadRecordByMedrecID(InHosId, Inhostimes, MedrecID);
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }

    /// <summary>
    /// 根据病历编号，更新病历中病程开始和结束行号
    /// </summary>
    /// <param name="startLineIndex"></param>
    /// <param name="endLineIndex"></param>
    /// <param name="padRecordNo"></param>
    /// <returns></returns>
    public int UpdateStarAndEndLineIndexByPadRecordNo(int startLineIndex, int endLineIndex,string padRecordNo)
    {
        try
        {
            EPatientPadRecordRules rules = new EPatientPadRecordRules();
            // Argument order here is start, end, record number, the reverse of the inpatient-keyed
            // update above, which puts its keys first.
            return rules.UpdateStarAndEndLineIndexByPadRecordNo(startLineIndex,endLineIndex,padRecordNo);
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }

    /// <summary>
    /// 根据病人住院号、住院次数、病历类型获取病历列表
    /// </summary>
    /// <param name="InHosId"></param>
    /// <param name="Inhostimes"></param>
    /// <param name="PadControlType"></param>
    /// <returns></returns>
    public DataSet FindPatientPadRecordByPadControlType(string InHosId, int Inhostimes, string PadControlType)
    {
        try
        {
            EPatientPadRecordRules rules = new EPatientPadRecordRules();
            // PadControlType is a string forwarded unchanged alongside the int admission count.
            return rules.FindPatientPadRecordByPadControlType(InHosId, Inhostimes, PadControlType);
        }
        catch (Exception exp)
        {
            throw new LogonException(exp.Message, exp);
        }
    }

     
    }
}
