/*
 * Exposes the outpatient charge-ledger operations to callers as a thin layer over the business
 * rule classes. Every public method builds a fresh rules object, forwards its arguments, and
 * returns the rule's result along with any ref and out values the rule sets. Arguments usually go
 * through unchanged; a few day counts are first turned into a start date, and one privilege query
 * is reduced to a boolean. The class keeps no fields, so calls share no state here and need no set
 * order. Most failures are rethrown as LogonException, a few as plain Exception, each keeping the
 * original message and the original exception as the inner exception. Deriving from
 * MarshalByRefObject lets an instance be used by reference through a remoting proxy.
 */
using System;
using System.Collections;
using BusinessRules.His.Clinic;
using System.Data;
using EntityData.His.Clinic;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Inpatient;

namespace BusinessFacade.His.Clinic
{
    /// <summary>
    /// 收费明细流水账业务外观层
    /// 一个用例中所有的操作，都将封装在Facade里
    /// </summary>
    public class DetailAccountFacade:MarshalByRefObject
    {
        /// <summary>
        /// Has nothing to set up because the class holds no fields. Each method creates its own
        /// rules object, so one instance can serve any number of calls from any caller without
        /// carrying results from one call into the next.
        /// </summary>
        public DetailAccountFacade()
        {
        }

        /// <summary>
        /// 向门诊收费明细流水账中添加新的记录
        /// 返回票据ID和适配器状态标志
        /// </summary>
        /// <param name="detailAccountData">数据集</param>
        /// <returns>结果数据集</returns>
        public DataSet insertEntity(DataSet detailAccountData, ref EcipeMedicineData ecipeMedicineData, DataSet PatientData, ref DataSet invoiceData, DataSet clinicBalanceData)
        {
            // The try covers both building the rules object and the call itself, so a failure in
            // either step reaches the caller as a LogonException rather than as the original
            // exception type.
            try
            {
                // A new rules object is made for this call alone; nothing from earlier inserts is
                // kept on the facade side.
                DetailAccountRules rule = new DetailAccountRules();
                // ecipeMedicineData and invoiceData are passed by ref, so whatever the rule
                // assigns to them replaces the caller's variables. The facade neither reads nor
                // changes them. PatientData and clinicBalanceData are passed on as they come, with
                // no null or empty check in this class.
                return rule.insertEntity(detailAccountData, ref ecipeMedicineData, PatientData, ref invoiceData, clinicBalanceData);
            }
            catch (Exception e)
            {
                // Only the message and the inner exception survive the wrap. Callers that need to
                // tell a database error from a validation error must look at InnerException,
                // because the outer type is always LogonException here.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新门诊收费数据
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // The changed data set goes straight to the rule. The facade does not check
                // whether it holds any modified rows, and it returns nothing, so success shows
                // only as the absence of a LogonException.
                rule.updateEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除操作，一般不会用
        /// </summary>
        /// <param name="entityData">数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // Forwards the data set to the rule's delete. As with updateEntity, there is no
                // return value to check; a failure surfaces only as a LogonException.
                rule.deleteEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 先用主键找，返回记录集对象
        /// </summary>
        /// <param name="KeyValue">主键值（数组方式）</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // KeyValue is handed over as is. How many key values it must hold and in what
                // order is decided by the rule, not checked in this class.
                return rule.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询草药Count
        /// </summary>
        /// <param name="LeechdomID"></param>
        /// <param name="ExecOffice"></param>
        /// <returns></returns>
        public DataSet QueryLeechdomCount(String LeechdomID, string ExecOffice)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // The item ID and the executing office both go to the rule unchanged; no trimming
                // or null check happens here.
                return rule.QueryLeechdomCount(LeechdomID, ExecOffice);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns the rule's invoice ID string for this operator and invoice type. RemainNumber is
        /// passed by ref, so the number the rule writes back lands in the caller's variable.
        /// OnlyShow is forwarded untouched.
        /// </summary>
        public string GetMaxInvoiceID(string OperatorNo, string InvoiceType, bool OnlyShow, ref int RemainNumber)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                return rule.GetMaxInvoiceID(OperatorNo, InvoiceType, OnlyShow, ref RemainNumber);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }

        /// <summary>
        /// 查询病人
        /// </summary>
        /// <param name="strCustom">之前几天</param>
        /// <param name="strOperator">操作员编号</param>
        /// <param name="Number">显示数量</param>
        /// <returns></returns>
        public DataSet QueryPatientInfo(string strCustom, string strOperator, string Number)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // strCustom is a day count held as text. Convert.ToInt32 turns it into an int, and
                // the start date is midnight that many days before today: "3" gives the start of
                // the day three days back, "0" the start of today. A null string converts to 0.
                // Text that is not a whole number throws FormatException, and a value too large
                // for an int throws OverflowException; both surface as LogonException from the
                // catch below. Number goes to the rule still as text.
                return rule.QueryPatientInfo(DateTime.Today.AddDays(-Convert.ToInt32(strCustom)), strOperator, Number);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Unlike the three-argument overload, this one passes strCustom to the rule as a string
        /// with no date conversion. Its meaning is therefore set entirely by the rule's
        /// one-argument overload.
        /// </summary>
        public DataSet QueryPatientInfo(string strCustom)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                return rule.QueryPatientInfo(strCustom);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据发票号查询明细信息
        /// </summary>
        /// <param name="strInvoice">发票号</param>
        /// <returns></returns>
        public DetailAccountData QueryDetailAccountByInvoice(string strInvoice, out EcipeMedicineData ecipeMedicineData)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // ecipeMedicineData is an out parameter assigned by the rule. The caller gets the
                // prescription data through it next to the returned ledger data, since this method
                // itself never writes to it.
                return rule.QueryDetailAccountByInvoice(strInvoice, out ecipeMedicineData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据挂号序号查询收费明细（未结算的）
        /// </summary>
        /// <param name="strInvoice">挂号序号</param>
        /// <returns></returns>
        public DetailAccountData QueryDetailAccountNoCheckoutByDiagnoseID(string strInvoice, out EcipeMedicineData ecipeMedicineData)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // The value in strInvoice is passed to the rule's lookup by diagnose ID, not by
                // invoice. The parameter shares its name with the by-invoice query above, but the
                // value it carries differs.
                return rule.QueryDetailAccountNoCheckoutByDiagnoseID(strInvoice, out ecipeMedicineData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        /// <summary>
        /// Returns the rule's yes-or-no answer for one ledger row ID. The facade adds no caching,
        /// so each call asks the rule again.
        /// </summary>
        public bool CheckISSendLeechdom(string DetailaccountID)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                return rule.CheckISSendLeechdom(DetailaccountID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        /// <summary>
        /// 门诊退费处理(非冲正,挂费等不计入收费员统计结果类型)
        /// </summary>
        /// <param name="detailAccount">门诊统一收费流水账(挂号)</param>
        /// <param name="ecipeMedicine">药方(挂号),挂号无药方,则药方变量为空值</param>
        /// <param name="strOperator">人员编号</param>
        public DataSet ClinicRefund(DetailAccountData detailAccount, EcipeMedicineData ecipeMedicine, String strOperator, out Hashtable returnMoneyList)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // returnMoneyList is an out Hashtable that comes from the rule, not from this
                // method. ecipeMedicine is passed on without a null check, so a charge with no
                // prescription reaches the rule as null.
                return rule.ClinicRefund(detailAccount, ecipeMedicine, strOperator, out returnMoneyList);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 生成发票数据集(按金额)
        /// </summary>
        /// 
        /// <param name="detailAccountData"></param>
        /// <returns></returns>
        public DataSet BuildInvoice(DataSet detailAccountData, int n)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // n is forwarded unchanged to the rule's two-argument BuildInvoice. The
                // one-argument overload below reaches a different rule overload, so dropping n
                // switches which build the caller gets.
                return rule.BuildInvoice(detailAccountData, n);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 生成发票数据集(按项目)
        /// </summary>
        /// 
        /// <param name="dsDetailAccount"></param>
        /// <returns></returns>
        public DataSet BuildInvoice(DataSet dsDetailAccount)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // Calls the rule's one-argument BuildInvoice, the by-item form, with the data set
                // exactly as given.
                return rule.BuildInvoice(dsDetailAccount);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 重打发票自动关闭上一张发票
        /// </summary>
        /// 
        /// <param name="invoiceId"></param>
        /// <returns></returns>
        public DataSet RepeatInvoice(string invoiceId, string OperatorID, int n)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // Passes the invoice ID, operator and n to the rule's three-argument
                // RepeatInvoice. No invoice-use data is supplied by this overload.
                return rule.RepeatInvoice(invoiceId, OperatorID, n);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 重打发票自动关闭上一张发票
        /// </summary>
        /// 
        /// <param name="invoiceId"></param>
        /// <returns></returns>
        public DataSet RepeatInvoice(string invoiceId, string OperatorID, int n, DataSet InvoiceUseDetailData)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // Same as the three-argument overload, except that InvoiceUseDetailData is also
                // forwarded to the rule.
                return rule.RepeatInvoice(invoiceId, OperatorID, n, InvoiceUseDetailData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据发票号查收费数据集
        /// </summary>
        /// 
        /// <param name="InvoiceID"></param>
        /// <param name="OperatorID"></param>
        /// <returns></returns>
        public DetailAccountData QueryDetailAccountByInvoice(string InvoiceID, string OperatorID)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // The compiler picks this overload over the earlier QueryDetailAccountByInvoice by
                // the second argument: a string OperatorID here, an out EcipeMedicineData there.
                // This one returns no prescription data.
                return rule.QueryDetailAccountByInvoice(InvoiceID, OperatorID);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        ///根据输入时间得到收费操作员本时间段的项目信息
        /// </summary>
        /// <param name="OperatorID">操作员</param>
        /// <param name="Days">之前几天</param>
        /// <returns></returns>
        public DataSet GetDetailInfoByOperatorID(string OperatorID, int Days, string Number)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // Days stays an int and goes to the rule as is. This differs from
                // QueryPatientInfo, which turns its day count into a date inside this class.
                // Number is passed as text.
                return rule.GetDetailInfoByOperatorID(OperatorID, Days, Number);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// //获取最近10条退费病人的明细信息
        /// </summary>
        /// <param name="OperatorID"></param>
        /// <returns></returns>
        public DataSet GetDetailInfoBeforeTenTimesByOperatorID(string OperatorID, string Number)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // The operator and the Number text are forwarded together. How many rows come back
                // depends on that argument and on the rule, not on the method name.
                return rule.GetDetailInfoBeforeTenTimesByOperatorID(OperatorID, Number);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据InvoiceID获取病人流水账DataSet
        /// </summary>
        /// <param name="InvoiceID"></param>
        /// <returns></returns>
        public DataSet GetDetailInfoByInvoiceID(string InvoiceID)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // The invoice ID is forwarded unchanged; the facade does nothing to the returned
                // data set.
                return rule.GetDetailInfoByInvoiceID(InvoiceID);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        ///根据输入的操作员工号得到收费操作员的记录集
        /// </summary>
        /// <param name="OperatorID"></param>
        /// <returns></returns>
        public DataSet FindAllByOperatorID(string OperatorID)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // One operator ID in, the rule's data set out, with no filtering here.
                return rule.FindAllByOperatorID(OperatorID);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查找所以操作员ID
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns></returns>
        public DataSet FindOperatorID(DateTime startTime, DateTime endTime)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // The time range goes to the rule as given. Its order is not checked here, so an
                // end before the start reaches the rule unchanged.
                return rule.FindOperatorID(startTime, endTime);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查找发票信息
        /// </summary>
        /// <param name="ecipeNum"></param>
        /// <returns></returns>
        public DataSet GetNotChargeEcipeInfo(string ecipeNum)
        {
            try
            {
                // This is the only method that uses the inpatient charge rules rather than
                // DetailAccountRules; it is why BusinessRules.His.Inpatient is imported. Its
                // failures are still wrapped as LogonException like the rest.
                InHosChargeDetailRules rule = new InHosChargeDetailRules();
                return rule.GetNotChargeEcipeInfo(ecipeNum);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询对象是否有该窗口的权限
        /// </summary>
        /// <param name="strOperator"></param>
        /// <returns></returns>
        public Boolean QueryDataPriv(String strOperator)
        {
            DataSet dsQuery = null;
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // The rule's data set must hold at least one table that has at least one row and a
                // PRIVVALUE column, because the next line reads that cell directly.
                dsQuery = rule.QueryDataPriv(strOperator);
                // Only the exact text "1" counts as granted. A 0, a DBNull (whose ToString is an
                // empty string), or "1 " with a trailing space all give false. A decimal column
                // value of 1.0 prints as "1.0" and also gives false, while an integer 1 prints as
                // "1" and gives true.
                if (dsQuery.Tables[0].Rows[0]["PRIVVALUE"].ToString() == "1")
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception e)
            {
                // This catch also wraps the IndexOutOfRangeException raised when there is no table
                // or no row, the ArgumentException for a missing PRIVVALUE column, and the
                // NullReferenceException for a null data set. A missing record therefore reaches
                // the caller as a LogonException, not as false.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询第一次收费日期
        /// </summary>
        /// <returns></returns>
        public string GetFirstChargeTime()
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // The first charge time comes back as a string, not a DateTime, so any date
                // arithmetic requires the caller to parse it.
                return rule.GetFirstChargeTime();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询得到所有疾病类型
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllSickType()
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // Takes no arguments and returns the rule's sick-type data set unchanged.
                return rule.FindAllSickType();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 获取最小的收费时间
        /// </summary>
        /// <returns></returns>
        public DataSet GetMinChargeDate(string Days)
        {
            try
            {
                DetailAccountRules Rules = new DetailAccountRules();
                // Days is passed as text. Unlike QueryPatientInfo, it is not converted to a date
                // here, so a non-numeric value is not rejected by this class.
                return Rules.GetMinChargeDate(Days);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询收费处特殊科室能否开打蜡与特检单检查功能
        /// </summary>
        /// <returns></returns>
        public DataSet GetEspecialCheck(string DetailAccountID)
        {
            try
            {
                DetailAccountRules Rules = new DetailAccountRules();
                // The ledger row ID is forwarded as is; the data set that comes back is the rule's
                // own.
                return Rules.GetEspecialCheck(DetailAccountID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询指定项目的执行科室需要检查特检单
        /// </summary>
        /// <param name="ITEMID"></param>
        /// <returns></returns>
        public DataSet GetExamEspecialCheck(string ITEMID)
        {
            try
            {
                DetailAccountRules Rules = new DetailAccountRules();
                // Forwards one item ID to the rule's check query, with no validation in this
                // class.
                return Rules.GetExamEspecialCheck(ITEMID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询某段时间内的发票情况
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet getInvoiceByTimes(DateTime startTime, DateTime endTime, string patientName)
        {
            try
            {
                DetailAccountRules Rules = new DetailAccountRules();
                // patientName goes to the rule together with the time range. An empty or null name
                // is not filtered out here.
                return Rules.getInvoiceByTimes(startTime, endTime, patientName);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询所有医保收入
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindMediCareIncome(string startTime, string endTime)
        {
            try
            {
                DetailAccountRules Rules = new DetailAccountRules();
                // Start and end arrive as strings rather than DateTime, so their format is not
                // checked in this class. Badly formed text is caught only if the rule rejects it.
                return Rules.FindMediCareIncome(startTime, endTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据姓名查询费用汇总
        /// </summary>
        /// <param name="patientName"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet getChargeDetailByLeechdom(string patientName, string startTime, string endTime)
        {
            try
            {
                DetailAccountRules Rules = new DetailAccountRules();
                // Same string-based time range as FindMediCareIncome, with patientName placed
                // first in the argument list.
                return Rules.getChargeDetailByLeechdom(patientName, startTime, endTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 得到当前病人在表中记录的有关收费明细账记录
        /// </summary>
        /// <param name="invoiceId"></param>
        /// <returns></returns>
        public DataSet FindDetailAccountPatientInfo(string invoiceId)
        {
            try
            {
                DetailAccountRules Rules = new DetailAccountRules();
                // The invoice ID is forwarded unchanged to the rule's patient-ledger lookup.
                return Rules.FindDetailAccountPatientInfo(invoiceId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 构建每月专家诊金数据集(默认都是未生成发票,按项目)
        /// </summary>
        /// 
        /// <param name="detailAccountData"></param>
        /// <returns></returns>
        public DataSet BuildChargeDataSet(DataSet detailAccountData, ref EcipeMedicineData ecipeMedicineData, DateTime operateDate, int N)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // The facade's BuildChargeDataSet calls the rule's BuildChargeLeechdomDataSet, so
                // a search for the rule method under the facade's name will miss it.
                // ecipeMedicineData is ref and may be replaced by the rule. operateDate and N are
                // forwarded unchanged.
                return rule.BuildChargeLeechdomDataSet(detailAccountData, ref ecipeMedicineData, operateDate, N);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }

        /// <summary>
        /// 根据操作员、日期查询挂号项目
        /// </summary>
        /// <param name="operatorId">操作员</param>
        /// <param name="dateTime">日期</param>
        /// <returns></returns>
        public DataSet FindOperatorAccountDetail(string operatorId, DateTime dateTime)
        {
            try
            {
                DetailAccountRules Rule = new DetailAccountRules();
                // The full DateTime, including its time of day, is passed on; nothing here cuts it
                // down to a date.
                return Rule.FindOperatorAccountDetail(operatorId, dateTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据操作员、日期before10:00查询挂号项目;根据那些患者于今日before10:00挂号
        /// </summary>
        /// <param name="operatorDate"></param>
        /// <param name="strXm"></param>
        /// <returns></returns>
        public DataSet FindBarCode(string operatorDate, string diagnoseid, string strXm)
        {
            try
            {
                DetailAccountRules Rule = new DetailAccountRules();
                // operatorDate stays a string, so its format is left to the rule. diagnoseid and
                // strXm follow in the same order as declared.
                return Rule.FindBarCode(operatorDate, diagnoseid, strXm);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据药方号查询项目
        /// </summary>
        /// <param name="ecip"></param>
        /// <returns></returns>
        public DataSet FindItemByEcipenum(string ecip)
        {
            try
            {
                DetailAccountRules Rule = new DetailAccountRules();
                // Forwards one prescription number and returns the rule's item data set.
                return Rule.FindItemByEcipenum(ecip);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }



        /// <summary>
        /// 通过病人挂号序号查找当天和昨天挂号项目(不包括已生成发票的和退费过的)
        /// </summary>
        /// <param name="diagnoseID"></param>
        /// <returns></returns>
        public DataSet FindChargeInfoByDiagnoseID(string diagnoseID, int RefundData)
        {
            try
            {
                DetailAccountRules Rule = new DetailAccountRules();
                // RefundData is a day count. The start date is midnight RefundData days before
                // today, so 1 gives the start of yesterday and 0 the start of today. A negative
                // value moves the start into the future.
                return Rule.FindChargeInfoByDiagnoseID(diagnoseID, DateTime.Today.AddDays(-RefundData));
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 通过病人挂号序号查询条形码
        /// </summary>
        /// <param name="diagnoseID"></param>
        /// <returns></returns>
        public DataSet FindBarCodeByDiagnoseID(string diagnoseID)
        {
            try
            {
                DetailAccountRules Rule = new DetailAccountRules();
                // Forwards the diagnose ID to the rule's barcode lookup; nothing is added here
                // beyond the exception wrap.
                return Rule.FindBarCodeByDiagnoseID(diagnoseID);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询给定时间范围内收费人员的工作量
        /// </summary>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <returns></returns>
        public DataSet WorkloadStatic(DateTime StartTime, DateTime EndTime)
        {
            try
            {
                DetailAccountRules Rule = new DetailAccountRules();
                // Both bounds are passed as full DateTime values; their order is not checked in
                // this class.
                return Rule.WorkloadStatic(StartTime, EndTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询操作员最近收费时间
        /// </summary>
        /// <param name="operatorID"></param>
        /// <returns></returns>
        public DataSet QueryLastestCharge(string operatorID)
        {
            try
            {
                DetailAccountRules Rule = new DetailAccountRules();
                // One operator ID in, the rule's data set of recent charges out.
                return Rule.QueryLastestCharge(operatorID);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 通过病人姓名、或者病人住院号查询病人挂号记录
        /// </summary>
        /// <param name="Condition"></param>
        /// <returns></returns>
        public DataSet QueryPatientPayList(string[] Condition)
        {
            try
            {
                DetailAccountRules Rule = new DetailAccountRules();
                // The Condition array is forwarded unchanged, including its length and order. This
                // overload passes no time bounds, while the next one adds them.
                return Rule.QueryPatientPayList(Condition);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 通过病人姓名、或者病人住院号查询病人挂号记录
        /// </summary>
        /// <param name="Condition"></param>
        /// <param name="StartTime">起始时间</param>
        /// <param name="EndTime">终止时间</param>
        /// <returns></returns>
        public DataSet QueryPatientPayList(string[] Condition, DateTime? StartTime, DateTime? EndTime)
        {
            try
            {
                DetailAccountRules Rule = new DetailAccountRules();
                // A null StartTime or EndTime reaches the rule as null. The facade does not fill
                // in a default range.
                return Rule.QueryPatientPayList(Condition, StartTime, EndTime);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 通过流水号查询收费明细记录
        /// </summary>
        /// <param name="dealID"></param>
        /// <returns></returns>
        public DataSet QueryDetailAccountByDealID(string dealID)
        {
            try
            {
                DetailAccountRules Rule = new DetailAccountRules();
                // The transaction number is forwarded as a string without parsing.
                return Rule.QueryDetailAccountByDealID(dealID);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 批量退费(非冲正,挂费等不计入收费员统计结果类型)
        /// </summary>
        /// <param name="chargeInfo">收费数据集</param>
        /// <param name="strOperator">人员编号</param>
        public DataSet ClinicBatchRefund(DataSet chargeInfo, String strOperator, out Hashtable returnMoneyList)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // Unlike ClinicRefund, the batch form takes one data set of charges instead of
                // ledger and prescription objects. returnMoneyList again comes back through out,
                // filled by the rule.
                return rule.ClinicBatchRefund(chargeInfo, strOperator, out returnMoneyList);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询日期，执行科室，项目的人数
        /// </summary>
        /// <param name="startTime">开始日期</param>
        /// <param name="endTime">截止日期</param>
        /// <param name="amount">人数</param>
        /// <param name="officeID">执行科室</param>
        /// <param name="ItemID">项目ID</param>
        /// <returns></returns>
        public DataSet QueryDetailbyOfficeIDandDate(DateTime startTime, DateTime endTime, int amount, string officeID, string ItemID)
        {
            try
            {
                DetailAccountRules Rule = new DetailAccountRules();
                // amount is passed as an int next to the office and item IDs. The date range is
                // not checked for order here, so an end before the start reaches the rule as
                // given.
                return Rule.QueryDetailbyOfficeIDandDate(startTime, endTime, amount, officeID, ItemID);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 通过执行科室查询收费项目
        /// </summary>
        /// <param name="officeID"></param>
        /// <returns></returns>
        public DataSet QueryItembyOfficeIDandDate(string officeID)
        {
            try
            {
                DetailAccountRules Rule = new DetailAccountRules();
                // Only the office ID is forwarded, even though the method name mentions a date.
                return Rule.QueryItembyOfficeIDandDate(officeID);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 通过发票ID查询收费明细记录
        /// </summary>
        /// <param name="InvoiceID"></param>
        /// <returns></returns>
        public DataSet QueryDetailAccountByInvoiceID(string InvoiceID)
        {
            try
            {
                DetailAccountRules Rule = new DetailAccountRules();
                // Returns the rule's data set for one invoice ID; the facade does nothing to it.
                return Rule.QueryDetailAccountByInvoiceID(InvoiceID);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 通过病人序号查询病人收费明细
        /// </summary>
        /// <param name="DiagnoseID"></param>
        /// <returns></returns>
        public DataSet QueryDetailAccountByDiagnoseID(string DiagnoseID)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // The diagnose ID is forwarded unchanged to the rule's detail query.
                return rule.QueryDetailAccountByDiagnoseID(DiagnoseID);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }


        /// <summary>
        /// 作废单据时更新状态，避免单据中流水号重复。
        /// </summary>
        /// <param name="DetailAccountID"></param>
        /// <returns></returns>

        public Int32 UpdateEscapeChargeMarkByDetailAccountID(string DetailAccountID)
        {
            try
            {
                DetailAccountRules Rule = new DetailAccountRules();
                // The Int32 is the rule's return value passed straight through. The facade does
                // not compare it to an expected count, so the caller must check it.
                return Rule.UpdateEscapeChargeMarkByDetailAccountID(DetailAccountID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }

        /// <summary>
        /// 门诊医生处方处查询项目信息，非查询挂号信息，获取患者基本的数据
        /// </summary>
        /// <param name="diagnoseId"></param>
        /// <returns></returns>
        public DataSet FindDetailAccountInfo(string diagnoseId)
        {
            try
            {
                DetailAccountRules Rule = new DetailAccountRules();
                // Forwards the diagnose ID and returns the rule's data set as is.
                return Rule.FindDetailAccountInfo(diagnoseId);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 设置收费记录的作废冲正标志
        /// </summary>
        /// <param name="clinicrecipeid"></param>
        /// <param name="num"></param>
        /// <param name="strtemp"></param>
        /// <param name="detailaccountid"></param>
        public void SetEscapechargemark(string clinicrecipeid, string num, string strtemp, string detailaccountid, string ExeDoctorid, string type)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // Six strings go to the rule in the order they are declared. Because they share
                // one type, swapping two of them at a call site still compiles.
                rule.SetEscapechargemark(clinicrecipeid, num, strtemp, detailaccountid, ExeDoctorid, type);
            }
            catch (Exception e)
            {
                // This catch wraps in plain Exception, not LogonException, so a caller catching
                // only LogonException will not catch failures from this method. The same holds for
                // FindSumMoneyOperatorID, FindChargeInfoByChargeItem, and every method from
                // SetEscapechargemark_New to the end.
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// 操作员收费开始日期和结束日期收费总和
        /// </summary>
        /// <param name="operatorID">操作员</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns></returns>
        public DataSet FindSumMoneyOperatorID(string operatorID, DateTime startTime, DateTime endTime)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // The operator and both DateTime bounds are forwarded unchanged.
                return rule.FindSumMoneyOperatorID(operatorID, startTime, endTime);

            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }

        }
        /// <summary>
        /// 通过挂号项目得到病人的发票信息
        /// </summary>
        /// <param name="officeID">挂号科室</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="itemID">挂号项目</param>
        /// <returns></returns>
        public DataSet FindChargeInfoByChargeItem(string officeID, string startTime, string endTime, string itemID)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // The start and end times are strings here, unlike the DateTime bounds of
                // FindSumMoneyOperatorID, so their format is left to the rule.
                return rule.FindChargeInfoByChargeItem(officeID, startTime, endTime, itemID);

            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }

        }


        /// <summary>
        /// 查找收费员操作记录(正常收费和已经交款,正常收费记录条数最近10条，指定时间段内已经交款记录最近10条)
        /// </summary>
        /// <param name="OperatorID">操作员</param>
        /// <returns></returns>
        public DataSet FindChargeInfoByAccountsDate(string OperatorID, int RefundData, out DetailAccountData detailAccountData, out EcipeMedicineData ecipeMedicineData)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // detailAccountData and ecipeMedicineData are both out and come from the rule,
                // next to the returned data set. RefundData goes on as an int and is not turned
                // into a date here, as it is in FindChargeInfoByDiagnoseID.
                return rule.FindChargeInfoByAccountsDate(OperatorID, RefundData, out detailAccountData, out ecipeMedicineData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }

        /// <summary>
        /// This overload selects by selectID and type instead of by operator ID. It returns results
        /// the same way: through the return value and the two out parameters.
        /// </summary>
        public DataSet FindChargeInfoByAccountsDate(int RefundData, string selectID, string type, out DetailAccountData detailAccountData, out EcipeMedicineData ecipeMedicineData)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                return rule.FindChargeInfoByAccountsDate(RefundData, selectID, type, out detailAccountData, out ecipeMedicineData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }

        /// <summary>
        /// 健康卡通报表
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public DataSet HealthCardDiscountReport(DateTime startDate, DateTime endDate)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // Both DateTime bounds go to the rule as given.
                return rule.HealthCardDiscountReport(startDate, endDate);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// Forwards a diagnose ID and an end time. The time is passed as given, with no truncation
        /// to the day.
        /// </summary>
        public DataSet FindByDiagnoseID(string diagnoseID, DateTime endTIme)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                return rule.FindByDiagnoseID(diagnoseID, endTIme);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Looks up by diagnose ID through the rule's unified-balance query; nothing is added here
        /// beyond the exception wrap.
        /// </summary>
        public DataSet FindByUnifiedBalanceDiagnoseID(string diagnoseID)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                return rule.FindByUnifiedBalanceDiagnoseID(diagnoseID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 门诊挂号收费单笔结算处理(非冲正,挂费等不计入收费员统计结果类型)
        /// </summary>
        /// <param name="detailAccountData">门诊统一收费流水账(挂号)</param>
        /// <param name="clinicBalanceData">结算数据集</param>
        /// <param name="operatorID">人员编号</param>
        public DataSet ClinicSingleBalance(DataSet detailAccountData, DataSet clinicBalanceData, String operatorID, out Decimal balanceMoney, out string transactionID, Boolean isRefund)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // balanceMoney and transactionID are out values set by the rule. isRefund is
                // forwarded as given.
                return rule.ClinicSingleBalance(detailAccountData, clinicBalanceData, operatorID, out balanceMoney, out transactionID, isRefund);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 门诊挂号收费单挂账退费(非冲正,挂费等不计入收费员统计结果类型)
        /// </summary>
        /// <param name="detailAccount">门诊统一收费流水账(挂号)</param>
        /// <param name="ecipeMedicine">药方(挂号),挂号无药方,则药方变量为空值</param>
        /// <param name="strOperator">人员编号</param>
        public void ClinicPendingRefund(DetailAccountData detailAccount, EcipeMedicineData ecipeMedicine, String strOperator)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // Returns nothing, so success is signalled only by the absence of a
                // LogonException.
                rule.ClinicPendingRefund(detailAccount, ecipeMedicine, strOperator);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 门诊统一结算(挂号外的诊疗项目)
        /// </summary>
        /// <param name="detailAccountData"></param>
        /// <param name="operatorID"></param>
        /// <param name="balanceTime"></param>
        public void ClinicUnifiedBalance(DataSet detailAccountData, string operatorID, DateTime balanceTime)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // balanceTime is supplied by the caller and not read from the clock in this class,
                // so the time the rule receives is whatever the caller passed.
                rule.ClinicUnifiedBalance(detailAccountData, operatorID, balanceTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 向门诊收费明细流水账中添加新的记录，无须生成发票
        /// 返回票据ID和适配器状态标志
        /// </summary>
        /// <param name="detailAccountData">数据集</param>
        /// <returns>结果数据集</returns>
        public DataSet insertEntityNoInvoice(DataSet detailAccountData, ref EcipeMedicineData ecipeMedicineData)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // Like insertEntity, but with no patient, invoice or balance data sets;
                // ecipeMedicineData is still passed by ref.
                return rule.insertEntityNoInvoice(detailAccountData, ref ecipeMedicineData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据姓名查询病特殊病人信息(如:分院,特诊,公费)
        /// </summary>
        /// <param name="strCustom"></param>
        /// <param name="strOperator"></param>
        /// <param name="DiagnoseID"></param>
        /// <returns></returns>
        public DataSet QueryApplyPatientInfo(string strCustom, string strOperator, string DiagnoseID)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // Uses the same day-count conversion as QueryPatientInfo: strCustom "7" becomes
                // midnight seven days before today. DiagnoseID takes the place of the row count
                // that QueryPatientInfo passes.
                return rule.QueryApplyPatientInfo(DateTime.Today.AddDays(-Convert.ToInt32(strCustom)), strOperator, DiagnoseID);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 补打统一收费发票
        /// </summary>
        /// <param name="detailInvoice"></param>
        /// <param name="OperatorID"></param>
        /// <param name="n"></param>
        /// <returns></returns>
        public DataSet UnifiedInvoiceReplay(DataSet detailInvoice, string OperatorID, int n)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // The data set, operator and n are forwarded in declared order; the rule's data
                // set is returned unchanged.
                return rule.UnifiedInvoiceReplay(detailInvoice, OperatorID, n);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }

        /// <summary>
        /// 设置收费记录的作废冲正标志(含科室和取消标志)
        /// </summary>
        /// <param name="clinicrecipeid"></param>
        /// <param name="num"></param>
        /// <param name="strtemp"></param>
        /// <param name="detailaccountid"></param>
        /// <param name="ExeDoctorid"></param>
        /// <param name="strOfficeID"></param>
        /// <param name="isCancel"></param>
        /// <param name="type"></param>
        public void SetEscapechargemark_New(string clinicrecipeid, string num, string strtemp, string detailaccountid, string ExeDoctorid, string strOfficeID, bool isCancel, string type)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // Adds strOfficeID and isCancel to the arguments of SetEscapechargemark. The other
                // arguments keep their relative order, with type still last.
                rule.SetEscapechargemark_New(clinicrecipeid, num, strtemp, detailaccountid, ExeDoctorid, strOfficeID, isCancel, type);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// 通过药方流水号查询对应的发票号
        /// </summary>
        /// <param name="recipeID"></param>
        /// <returns></returns>
        public DataSet FindInvoiceIDByRecipeID(string recipeID) 
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // One prescription ID in, the rule's invoice data set out.
                return rule.FindInvoiceIDByRecipeID(recipeID);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }


        /// <summary>
        /// 根据条件查询时间段的工作量
        /// </summary>
        /// <param name="operatorid"></param>
        /// <param name="exeofficeid"></param>
        /// <param name="regofficeid"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindCheckWorkInfo(string operatorid, string exeofficeid, string regofficeid, DateTime startTime, DateTime endTime)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // The three string IDs come before the two DateTime bounds, in the same order as
                // declared.
                return rule.FindCheckWorkInfo(operatorid, exeofficeid, regofficeid, startTime, endTime);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// 查询当天收费记录
        /// </summary>
        /// <param name="diagnoseid"></param>
        /// <returns></returns>
        public DataSet getDetailAccountByDiagnoseid(string diagnoseid)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // Forwards the diagnose ID; any limit to the current day is applied by the rule,
                // not here.
                return rule.getDetailAccountByDiagnoseid(diagnoseid);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// 根据流水帐ID查询发票信息
        /// </summary>
        /// <param name="DetailID"></param>
        /// <returns></returns>
        public DataSet FindDetailBydetailID(string DetailID)
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // The ledger row ID is forwarded unchanged.
                return rule.FindDetailBydetailID(DetailID);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// 查询某个时间段内的卖药次数
        /// </summary>
        /// <param name="leechdomno"></param>
        /// <param name="sDate"></param>
        /// <param name="eDate"></param>
        /// <returns></returns>
        public DataSet FindSellAmount(string leechdomno, DateTime sDate, DateTime eDate) 
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // The item number and both DateTime bounds go to the rule as given.
                return rule.FindSellAmount(leechdomno, sDate, eDate);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// 检测是否已做了作废或冲正,True:已经是作废或冲正;False:没有作废或冲正
        /// </summary>
        /// <param name="DetailAccountID">Clinic_DetailAccount表流水号</param>
        /// <param name="cancelMark">作废冲正状态值</param>
        /// <param name="InvoiceID">发票号</param>
        /// <returns></returns>
        public Boolean IsEscapechargeMark(string DetailAccountID, int cancelMark, string InvoiceID) 
        {
            try
            {
                DetailAccountRules rule = new DetailAccountRules();
                // cancelMark is forwarded as an int, and the boolean returned is the rule's answer
                // unchanged.
                return rule.IsEscapechargeMark(DetailAccountID, cancelMark, InvoiceID);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }
    }
}
