/*
 * Serves leave-hospital record operations, including lookups, discharge, account transfers and
 * their recall. Nearly every method forwards to a new LeaveHosRecordRules object; the exception is
 * CheckNonSendLeechdom, which uses InHosLeechdomRecordRules. QueryTimeLimit is the only method
 * that computes its own result: it compares a date against today minus a number of days and never
 * touches a rules object. No fields are kept, so calls are independent. Every exception is
 * rethrown as LogonException, with the original as its inner exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using BusinessRules.His;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Inpatient;
namespace BusinessFacade.His.Inpatient
{
    /// <summary>
    /// 表BInHosLeaveHosRecord的增删改查操作
    /// </summary> 
    public class LeaveHosRecordFacade : MarshalByRefObject
    {

        /// <summary>
        /// The constructor is empty because each method creates its own rules object.
        /// </summary>
        public LeaveHosRecordFacade()
        {
        }

        /// <summary>
        /// 给没有主键的表的一条记录增加记录
        /// </summary>
        /// <param name="EntityData"></param>
        /// <returns></returns>
        public void insertEntity(System.Data.DataSet entityData)
        {
            try
            {
                // The rules object is local to this call. Two calls never share one, even on the
                // same facade instance.
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                rule.insertEntity(entityData);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 保存一个表的全部数据
        /// </summary>
        /// <param name="EntityData"></param>
        /// <returns></returns>
        public void updateEntity(System.Data.DataSet entityData)
        {
            // Saves whatever row changes the DataSet carries. The facade itself does not alter row
            // state before passing it on.
            try
            {
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                rule.updateEntity(entityData);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除表BInHosLeaveHosRecord中的一条或多条记录
        /// </summary>
        /// <param name="EntityData"></param>
        /// <returns></returns>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            // Deletion goes by the rows of the passed DataSet. A failure leaves the caller with a
            // LogonException whose InnerException holds the original error.
            try
            {
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                rule.deleteEntity(entityData);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 根据主键查询表BInHosLeaveHosRecord中的一条或多条数据
        /// </summary>

        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            // This is the single-key overload. An ArrayList stored in an object variable still
            // binds here, because overloads are picked by compile-time type.
            try
            {
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                return rule.FindByPrimaryKey(strKeyValue);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据组合主键查询表BInHosLeaveHosRecord中的一条或多条数据
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // This is the composite-key overload. List elements are passed on in the caller's
            // order.
            try
            {
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                return rule.FindByPrimaryKey(KeyValue);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询表BInHosLeaveHosRecord中的全部数据
        /// </summary>

        public System.Data.DataSet FindAll()
        {
            try
            {
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                // The rules result is returned as is, with no filtering.
                return rule.FindAll();
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据住院序号检索的方法 返回开出转出操作的信息,信息绑定在外部检索的界面datagrid上

        /// </summary>
        /// <param name="strInHosID"></param>
        /// <returns></returns>
        public System.Data.DataSet FindByInHosID(string strInHosID)
        {
            // This is the one-argument form. The overload below adds CurrentInHosMark as a second
            // argument.
            try
            {
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                return rule.FindByInHosID(strInHosID);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据日志中提供的住院标记住院序号返回出转入记录信息的方法
        /// </summary>
        /// <param name="strInHosID"></param>
        /// <param name="CurrentInHosMark"></param>

        public System.Data.DataSet FindByInHosID(
            string strInHosID, int CurrentInHosMark)
        {
            try
            {
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                // strInHosID and CurrentInHosMark go to the rules call in that order.
                return rule.FindByInHosID(strInHosID, CurrentInHosMark);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        //3.根据传入参数决定是否对病人的出院登记无效返回出转入的登记记录
        //成功返回相应的是否继续的信息
        /// <summary>
        /// 3.根据传入参数决定是否对病人的出院登记无效返回出转入的登记记录
        ///        成功返回相应的是否继续的信息
        /// </summary>
        /// <param name="InHosID"></param>
        /// <param name="strCurrentInHosMark"></param>
        /// <param name="OperatorID"></param>
        /// <param name="Succeed"></param>
        /// <returns></returns>
        public string DealLeaveHosRecall(string InHosID, int strCurrentInHosMark, string OperatorID, int Succeed)
        {
            // The returned string comes from the rules layer unchanged; the facade does not
            // interpret it. strCurrentInHosMark is an int, so callers pass a number, not text.
            try
            {
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                return rule.DealLeaveHosRecall(InHosID, strCurrentInHosMark, OperatorID, Succeed);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        //给病人出院时查询欠费病人信息
        /// <summary>
        /// 给病人出院时查询欠费病人信息
        /// </summary>
        /// <returns></returns>
        public System.Data.DataSet FindInHosAccountBalancePatientInfo()
        {
            // The method takes no filter, so any selection of patients happens inside the rules
            // layer.
            try
            {
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                return rule.FindInHosAccountBalancePatientInfo();
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        //7.病人正常出院
        /// <summary>
        /// 7.病人正常出院
        /// </summary>
        /// <param name="InHosID"></param>
        /// <param name="CurrentInHosMark"></param>
        /// <param name="cyzd"></param>
        /// <param name="cyfs"></param>
        /// <param name="bz"></param>
        /// <param name="OperatorID"></param>
        /// <param name="ssje"></param>
        /// <returns></returns>
        public int OutHos(string InHosID, int CurrentInHosMark, string cyzd, string cyfs,
            string bz, string OperatorID, decimal ssje, decimal xjtk, bool IfReturnForegift)
        {
            // All nine arguments are forwarded by position. cyzd, cyfs and bz are adjacent
            // strings, and ssje and xjtk are adjacent decimals, so swapping them at a call site
            // compiles without warning. The int result comes straight from the rules layer.
            try
            {
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                return rule.OutHos(InHosID, CurrentInHosMark, cyzd, cyfs, bz, OperatorID, ssje, xjtk, IfReturnForegift);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        //4.病人转总额
        /// <summary>
        /// 4.病人转总额
        /// </summary>
        /// <param name="InHosID"></param>
        /// <param name="cyrq"></param>
        /// <param name="czy"></param>
        /// <param name="InfactMoney"></param>
        /// <param name="cashreturn"></param>
        /// <param name="tf"></param>
        /// <returns></returns>
        public int MidAccount(string InHosID, DateTime cyrq, string czy, decimal InfactMoney, decimal cashreturn,
            int tf)
        {
            // Unlike OutHos, this takes no CurrentInHosMark. InfactMoney and cashreturn are both
            // decimals and tf is an int; all are forwarded in declared order.
            try
            {
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                return rule.MidAccount(InHosID, cyrq, czy, InfactMoney, cashreturn, tf);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        //5.病人分单转总额
        /// <summary>
        /// 5.病人分单转总额
        /// </summary>
        /// <param name="InHosID"></param>
        /// <param name="mxzhhj"></param>
        /// <param name="ryrq"></param>
        /// <param name="cyrq"></param>
        /// <param name="czy"></param>
        /// <param name="InfactMoney"></param>
        /// <param name="cashreturn"></param>
        /// <returns></returns>
        public int SingleFeeBalance(string InHosID, string mxzhhj, DateTime ryrq, DateTime cyrq, string czy,
            decimal InfactMoney, decimal cashreturn)
        {
            // ryrq and cyrq are adjacent DateTime arguments, so their order at the call site must
            // match this signature. The facade passes them on without checking that one precedes
            // the other.
            try
            {
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                return rule.SingleFeeBalance(InHosID, mxzhhj, ryrq, cyrq, czy, InfactMoney, cashreturn);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        //3.病人转总额取消
        /// <summary>
        /// 3.病人转总额取消
        /// </summary>
        /// <param name="InHosID"></param>
        /// <param name="CurrentInHosMark"></param>
        /// <param name="czy"></param>
        /// <returns></returns>
        public int MidAccountReCall(string InHosID, int CurrentInHosMark, string czy)
        {

            // Takes the same InHosID and CurrentInHosMark pair as the lookups above, plus czy. The
            // int result is passed back unchanged.
            try
            {
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                return rule.MidAccountReCall(InHosID, CurrentInHosMark, czy);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }

        //10.按病人模糊查询
        /// <summary>
        /// 10.按病人模糊查询
        /// </summary>
        /// <param name="strPatientname"></param>
        /// <returns></returns>
        public System.Data.DataSet FindByPatientname(string strPatientname, string strSex, DateTime strCsny)
        {
            // This is the three-argument form; the overload further down forwards only the name.
            // strCsny is a DateTime, so callers supply a date value here, not text.
            try
            {
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                return rule.FindByPatientname(strPatientname, strSex, strCsny);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询病人出院预交金信息
        /// </summary>
        /// <param name="StarteTime"></param>
        /// <param name="EndTime"></param>
        /// <returns></returns>
        public System.Data.DataSet FindLeaveAdvanceMoney(string StarteTime, string EndTime)
        {
            // Both times arrive as strings and are forwarded without parsing, so the accepted
            // format is whatever the rules layer handles.
            try
            {
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                return rule.FindLeaveAdvanceMoney(StarteTime, EndTime);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据病人出院诊断ID查询病人信息
        /// </summary>
        /// <param name="DIAGNOSEID"></param>
        /// <returns></returns>
        public System.Data.DataSet FindLeaveHosInfoByDiagnoseid(string DIAGNOSEID)
        {
            // DIAGNOSEID is forwarded as a string, with no conversion.
            try
            {
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                return rule.FindLeaveHosInfoByDiagnoseid(DIAGNOSEID);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// This is the name-only overload of the three-argument search above. A call with just one
        /// string binds here.
        /// </summary>
        public System.Data.DataSet FindByPatientname(string strPatientname)
        {
            try
            {
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                return rule.FindByPatientname(strPatientname);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// This is the only method in the class that builds an InHosLeechdomRecordRules instead of
        /// a LeaveHosRecordRules. Its int result passes through as is.
        /// </summary>
        public int CheckNonSendLeechdom(string InHosID)
        {
            try
            {
                InHosLeechdomRecordRules rule = new InHosLeechdomRecordRules();
                return rule.CheckNonSendLeechdom(InHosID);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 绑定转出主APP病人列表
        /// </summary>
        /// <returns></returns>
        public System.Data.DataSet FindAllLeaveHosInfo()
        {
            // The method takes no parameters. FindAllLeaveHosInfoByDays below is the variant that
            // takes a day count.
            try
            {
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                return rule.FindAllLeaveHosInfo();
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// Takes only strInHosID and returns the DataSet from the rules layer directly.
        /// </summary>
        public System.Data.DataSet FindOutHosByInHosID(string strInHosID)
        {
            try
            {
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                return rule.FindOutHosByInHosID(strInHosID);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// Takes the same single strInHosID argument as FindOutHosByInHosID but calls a different
        /// rules method.
        /// </summary>
        public System.Data.DataSet FindRecallInfo(string strInHosID)
        {
            try
            {
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                return rule.FindRecallInfo(strInHosID);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// Days stays a string here as well. Unlike QueryTimeLimit, this method does not convert it
        /// and leaves that to the rules layer.
        /// </summary>
        public System.Data.DataSet FindAllLeaveHosInfoByDays(string Days)
        {
            try
            {
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                return rule.FindAllLeaveHosInfoByDays(Days);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 判断病人费用按时调整是否超时，超时返回false，否则返回true

        /// </summary>
        /// <param name="Date"></param>
        /// <param name="Days"></param>
        /// <returns></returns>
        public bool QueryTimeLimit(System.DateTime Date, string Days)
        {
            // Parsing and date arithmetic sit inside the try, so a bad Days value reaches the
            // caller as LogonException, like the rules failures elsewhere.
            try
            {
                // Dropping the time of day means only calendar days are compared. Today likewise
                // has no time part.
                DateTime _date = Date.Date;
                DateTime _nowDate = System.DateTime.Today;
                // Convert.ToInt32 throws FormatException on non-numeric text and returns 0 for
                // null. The cutoff is Days days before today, and a negative Days moves the cutoff
                // into the future.
                _nowDate = _nowDate.AddDays(0 - Convert.ToInt32(Days));
                // Worked example: with Days "3" and today as day 10, the cutoff is day 7. A Date
                // on day 7 or earlier returns false, and one on day 8 or later returns true. With
                // Days "0", a Date of today itself already returns false.
                if (_date <= _nowDate.Date)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        ///  ***根据住院号InHosID查询病人出院登记信息*
        ///
        /// </summary>
        /// <param name="InHosID"></param>
        /// <returns></returns>
        public System.Data.DataSet FindLeaveHosInfoByInHosID(string InHosID)
        {
            try
            {
                // Returns the rules result for this InHosID unchanged.
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                return rule.FindLeaveHosInfoByInHosID(InHosID);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按住院ID查询病人信息

        /// </summary>
        /// <param name="inHosId"></param>
        /// <returns></returns>
        public DataSet FindPatientInfoByInHosId(string inHosId)
        {
            try
            {
                // Shares its summary text with QuaryLeaveHosInfoLastByInHosID below, but calls a
                // different rules method.
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                return rule.FindPatientInfoByInHosId(inHosId);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按住院ID查询病人信息

        /// </summary>
        /// <param name="inHosId"></param>
        /// <returns></returns>
        public DataSet QuaryLeaveHosInfoLastByInHosID(string inHosId)
        {
            try
            {
                // Calls QuaryLeaveHosInfoLastByInHosID on the rules layer. This is distinct from
                // FindPatientInfoByInHosId above, despite the identical summary.
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                return rule.QuaryLeaveHosInfoLastByInHosID(inHosId);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// Has the same shape as the InHosID variant above, but is keyed by diagnoseID.
        /// </summary>
        public DataSet QuaryLeaveHosInfoLastByDiagnoseID(string diagnoseID)
        {
            try
            {
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                return rule.QuaryLeaveHosInfoLastByDiagnoseID(diagnoseID);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 修改经治医生（当前住院标记为CurrentInHosMark的日志）
        /// </summary>
        /// <param name="strInHosID"></param>
        /// <param name="CurrentInHosMark"></param>
        /// <param name="ChargeDoctorId"></param>
        public void UpdateChargeDoctorByInhosIdAndCurrentInHosMark(string strInHosID, int CurrentInHosMark, string ChargeDoctorId, bool type)
        {
            try
            {
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                // The bool type argument is passed straight through; the facade does not branch on
                // it.
                rule.UpdateChargeDoctorByInhosIdAndCurrentInHosMark(strInHosID, CurrentInHosMark, ChargeDoctorId, type);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// Takes only inHosId and returns nothing, so success is known only from the absence of a
        /// LogonException.
        /// </summary>
        public void OutHosSample(string inHosId)
        {
            try
            {
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                rule.OutHosSample(inHosId);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按住院号查询病人

        /// </summary>
        /// <param name="strInHosID"></param>
        /// <returns></returns>
        public System.Data.DataSet GetInhosTimesByInHosID(string strInHosID)
        {
            try
            {
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                // Forwards the id and returns the rules DataSet without change.
                return rule.GetInhosTimesByInHosID(strInHosID);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// motherID and CurrentInHosMark are forwarded in that order.
        /// </summary>
        public System.Data.DataSet FindChildInfoByMotherID(string motherID, int CurrentInHosMark)
        {
            try
            {
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                return rule.FindChildInfoByMotherID(motherID, CurrentInHosMark);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据当前住院标志获取住院信息

        /// </summary>
        /// <param name="InHosID"></param>
        /// <param name="CurrentInhosMark"></param>
        /// <returns></returns>
        public System.Data.DataSet FindByInHosIDAndCurrentInHosMark(string InHosID, int CurrentInhosMark)
        {
            try
            {
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                // InHosID and CurrentInhosMark go to the rules call in that order, unchecked.
                return rule.FindByInHosIDAndCurrentInHosMark(InHosID, CurrentInhosMark);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// The range arrives as strings, unlike LeaveHosPatientPayList below, which takes DateTime
        /// bounds.
        /// </summary>
        public System.Data.DataSet FindLeaveHosPatientAmount(string startTime, string endTime)
        {
            try
            {
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                return rule.FindLeaveHosPatientAmount(startTime, endTime);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// The office id comes first, followed by the DateTime range.
        /// </summary>
        public System.Data.DataSet LeaveHosPatientPayList(string iOfficID, DateTime iStartTime, DateTime iEndTime)
        {
            try
            {
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                return rule.LeaveHosPatientPayList(iOfficID, iStartTime, iEndTime);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public System.Data.DataSet QueryTransactOperatorInfoByDate(DateTime StartTime, DateTime EndTime)
        {
            try
            {
                // The DateTime range is passed through without checking that StartTime precedes
                // EndTime.
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                return rule.QueryTransactOperatorInfoByDate(StartTime, EndTime);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// The partial id goes through unchanged. Any matching rules for it belong to the rules
        /// layer.
        /// </summary>
        public System.Data.DataSet FindByLikeInhosID(string likeInHosID)
        {
            try
            {
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                return rule.FindByLikeInhosID(likeInHosID);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Takes the same DateTime pair as QueryTransactOperatorInfoByDate but calls a different
        /// rules method.
        /// </summary>
        public System.Data.DataSet WorkloadStatic(DateTime StartTime, DateTime EndTime)
        {
            try
            {
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                return rule.WorkloadStatic(StartTime, EndTime);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        public DataSet FindOutHosPatientInfoByInHosID(string inHosID)
        {
            try
            {
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                return rule.FindOutHosPatientInfoByInHosID(inHosID);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// currentinhosmark is a string here, whereas the other methods take the in-hospital mark
        /// as an int, so callers convert it to text first.
        /// </summary>
        public DataSet FindLeaveHosOperatorID(string inHosID, string currentinhosmark)
        {
            try
            {
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                return rule.FindLeaveHosOperatorID(inHosID, currentinhosmark);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        //EPAD病人转总额
        /// <summary>
        /// EPAD病人转总额
        /// </summary>
        /// <param name="InHosID"></param>
        /// <param name="cyzd"></param>
        /// <param name="cyfs"></param>
        /// <param name="bz"></param>
        /// <param name="Operator"></param>
        /// <param name="ssje"></param>
        /// <param name="xjtk"></param>
        /// <returns></returns>
        public int OutHosByEpad(string InHosID, string cyzd, string cyfs,
            string bz, string Operator, decimal ssje, decimal xjtk)
        {
            // Works like OutHos but takes seven arguments, with no CurrentInHosMark and no
            // IfReturnForegift. The remaining strings and decimals keep the same positional order.
            try
            {
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                return rule.OutHosByEpad(InHosID, cyzd, cyfs, bz, Operator, ssje, xjtk);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询HIS住院病人(住院编号，住院次数)
        /// </summary>
        /// <param name="strinhosid"></param>
        /// <param name="inhostimes"></param>
        /// <returns></returns>
        public DataSet FindByInHosTimes(string strinhosid, int inhostimes)
        {
            // This is the two-argument form, adding the int inhostimes. The overload below passes
            // only the id.
            try
            {
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                return rule.FindByInHosTimes(strinhosid, inhostimes);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        public DataSet FindByInHosTimes(string strinhosid)
        {
            try
            {
                LeaveHosRecordRules rule = new LeaveHosRecordRules();
                return rule.FindByInHosTimes(strinhosid);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// inHosTimes is an int and is forwarded together with inhosId to the rules call.
        /// </summary>
        public DataSet FindLevelOfficeByInHosIdAndTimes(string inhosId,int inHosTimes)
        {
            try
            {
                 LeaveHosRecordRules rule = new LeaveHosRecordRules();
                return rule.FindLevelOfficeByInHosIdAndTimes(inhosId, inHosTimes);
            }
            catch (Exception e)
            {

                throw new LogonException(e.Message,e);
            }
        }

        /// <summary>
        /// Returns the DataSet from the rules layer for the given OpertorID unchanged.
        /// </summary>
        public DataSet GetMinOpertorDate(string OpertorID)
        {
            try
            {
                 LeaveHosRecordRules rule = new LeaveHosRecordRules();
                return rule.GetMinOpertorDate(OpertorID);
            }
            catch (Exception e)
            {

                throw new LogonException(e.Message,e);
            }
        }


    }
}
