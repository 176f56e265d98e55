/*
 * Forwards inpatient account-balance work to AccountBalanceRules for callers that may reach the
 * object through a cross-domain proxy, since the class derives from MarshalByRefObject. The work
 * covers lookups, settlement, medicare updates, invoice numbers and date-range reports. The facade
 * keeps no fields, and every method creates its own AccountBalanceRules, so no state carries from
 * one call to the next and no call order is imposed here. Any ordering, such as settling before
 * reading invoice data, must be kept by the caller or the rules layer. Each method rethrows any
 * failure as a LogonException that carries the original message and exception.
 */
#region System

using System;
using System.Data;

#endregion

namespace BusinessFacade.His.Inpatient
{
	public class AccountBalanceFacade: MarshalByRefObject
	{

		/// <summary>
		/// An empty public constructor, so a remoting host or client can create the facade without
		/// arguments.
		/// </summary>
		public AccountBalanceFacade()
		{}

		/// <summary>
		/// Keyed only by the inpatient id string, so a patient's repeated admissions are not told
		/// apart here, unlike the methods that also take CurrentInHosMark.
		/// </summary>
		public DataSet FindInHosInfo(string InHosID)
		{
			try
			{
					
				BusinessRules.His.Inpatient.AccountBalanceRules accountBalanceRules = new BusinessRules.His.Inpatient.AccountBalanceRules();
				return accountBalanceRules.FindInHosInfo(InHosID);
				
			}
			catch (Exception ex)
			{
				// Because the rules object is built inside the try, a failure while constructing
				// it is wrapped the same way as a failure in the query.
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

        public DataSet FindInHosChargeDetail(string InHosID)
        {
            try
            {

                BusinessRules.His.Inpatient.AccountBalanceRules accountBalanceRules = new BusinessRules.His.Inpatient.AccountBalanceRules();
                return accountBalanceRules.FindInHosChargeDetail(InHosID);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Has the same signature as FindInHosChargeDetail and differs only in the rules method it
        /// reaches, so callers pick the variant by name.
        /// </summary>
        public DataSet FindInHosChargeDetailNonRollFee(string InHosID)
        {
            try
            {

                BusinessRules.His.Inpatient.AccountBalanceRules accountBalanceRules = new BusinessRules.His.Inpatient.AccountBalanceRules();
                return accountBalanceRules.FindInHosChargeDetailNonRollFee(InHosID);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Every argument, including p_err, reaches the rules layer in the order shown, so callers
        /// must keep to this positional order: three ints after p_czy and then three decimals,
        /// which the compiler cannot tell apart if swapped. The returned string comes straight from
        /// the rules layer without being interpreted here.
        /// </summary>
        public string DealAccountBalance(string p_zyh ,int CurrentInHosMark , DateTime p_cyrq ,string p_czy,int p_jfbs,int p_tcbs,int p_err,decimal DiscountPay , decimal PersonalMoney ,decimal AgreementMoney)
		{
			try
			{
                    
				BusinessRules.His.Inpatient.AccountBalanceRules accountBalanceRules = new BusinessRules.His.Inpatient.AccountBalanceRules();
				return accountBalanceRules.DealAccountBalance(p_zyh,CurrentInHosMark,p_cyrq,p_czy,p_jfbs,p_tcbs,p_err,DiscountPay,PersonalMoney,AgreementMoney);
				
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// InHosType is passed alongside the admission mark. The facade does not check it, so any
        /// int value reaches the rules query.
        /// </summary>
        public DataSet FindBalanceInfo(string InHosID, int CurrentInHosMark, int InHosType)
		{
			try
			{

                BusinessRules.His.Inpatient.AccountBalanceRules accountBalanceRules = new BusinessRules.His.Inpatient.AccountBalanceRules();
                return accountBalanceRules.FindBalanceInfo(InHosID, CurrentInHosMark, InHosType);

			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
        /// <summary>
        /// The two DateTime arguments follow the order ryrq then cyrq and are not checked against
        /// each other, so an end before the start is forwarded unchanged.
        /// </summary>
        public DataSet FindBalanceInfoSingleFee(string InHosID, int CurrentInHosMark, int InHosType, DateTime ryrq, DateTime cyrq)
        {
            try
            {

                BusinessRules.His.Inpatient.AccountBalanceRules accountBalanceRules = new BusinessRules.His.Inpatient.AccountBalanceRules();
                return accountBalanceRules.FindBalanceInfoSingleFee(InHosID, CurrentInHosMark, InHosType, ryrq, cyrq);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public DataSet FindAccountBalanceInfo(string InHosID, int CurrentInHosMark)
		{
			try
			{

                BusinessRules.His.Inpatient.AccountBalanceRules accountBalanceRules = new BusinessRules.His.Inpatient.AccountBalanceRules();
                return accountBalanceRules.FindAccountBalanceInfo(InHosID, CurrentInHosMark);

			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// RemainNumber is passed by ref straight through, so the value the rules layer writes into
        /// it becomes the caller's variable once the call returns. If an exception is thrown, the
        /// caller should not rely on the variable having been updated.
        /// </summary>
        public string GetCurTemporaryInvoiceNo(string InvoiceType, string OperatorID, ref int RemainNumber)
        {
            try
            {

                BusinessRules.His.Inpatient.AccountBalanceRules accountBalanceRules = new BusinessRules.His.Inpatient.AccountBalanceRules();
                return accountBalanceRules.GetCurTemporaryInvoiceNo(InvoiceType, OperatorID, ref RemainNumber);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public DataSet FindAccountBalanceInfoByInhosID(string InHosID)
        {
            try
            {

                BusinessRules.His.Inpatient.AccountBalanceRules accountBalanceRules = new BusinessRules.His.Inpatient.AccountBalanceRules();
                return accountBalanceRules.FindAccountBalanceInfoByInhosID(InHosID);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// The first of four UpdateMedicareInfo overloads, told apart only by parameter count and
        /// types. Here the three decimals are DiscountPay, PersonalMoney and AgreementMoney in that
        /// order.
        /// </summary>
        public void UpdateMedicareInfo(string InHosID, int CurrentInHosMark, decimal DiscountPay, decimal PersonalMoney, decimal AgreementMoney)
		{
			try
			{

                BusinessRules.His.Inpatient.AccountBalanceRules accountBalanceRules = new BusinessRules.His.Inpatient.AccountBalanceRules();
                accountBalanceRules.UpdateMedicareInfo(InHosID, CurrentInHosMark, DiscountPay, PersonalMoney, AgreementMoney);

			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

        public DataSet FindMidAccountAccountBalanceInfoByInhosID(string InHosID)
        {
            try
            {

                BusinessRules.His.Inpatient.AccountBalanceRules accountBalanceRules = new BusinessRules.His.Inpatient.AccountBalanceRules();
                return accountBalanceRules.FindMidAccountAccountBalanceInfoByInhosID(InHosID);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Takes the admission mark as a string rather than the int used by other methods, so a
        /// call with an int argument binds to no overload and a string such as "2" must be passed.
        /// </summary>
        public DataSet FindMidAccountAccountBalanceInfoByInhosID(string InHosID, string CURRENTINHOSMARK)
        {
            try
            {

                BusinessRules.His.Inpatient.AccountBalanceRules accountBalanceRules = new BusinessRules.His.Inpatient.AccountBalanceRules();
                return accountBalanceRules.FindMidAccountAccountBalanceInfoByInhosID(InHosID, CURRENTINHOSMARK);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Seven arguments select this overload: four decimals followed by the int Mark. Dropping
        /// Mark silently switches to the six-argument overload below, whose third decimal means
        /// something else.
        /// </summary>
        public void UpdateMedicareInfo(string InHosID, int CurrentInHosMark, decimal DiscountPay, decimal PersonalMoney, decimal AgreementMoney, decimal MarginMoney, int Mark)
        {
            try
            {

                BusinessRules.His.Inpatient.AccountBalanceRules accountBalanceRules = new BusinessRules.His.Inpatient.AccountBalanceRules();
                accountBalanceRules.UpdateMedicareInfo(InHosID, CurrentInHosMark, DiscountPay, PersonalMoney, AgreementMoney, MarginMoney,Mark);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// With four decimals and no trailing int, the third decimal is PersonalAccountPay and the
        /// fourth is AgreementMoney. For example, a call of (id, 1, 10m, 20m, 30m, 40m) treats 30m
        /// as PersonalAccountPay, not AgreementMoney as in the overload above.
        /// </summary>
        public void UpdateMedicareInfo(string InHosID, int CurrentInHosMark, decimal DiscountPay, decimal PersonalMoney,
            decimal PersonalAccountPay, decimal AgreementMoney)
		{
			try
			{

                BusinessRules.His.Inpatient.AccountBalanceRules accountBalanceRules = new BusinessRules.His.Inpatient.AccountBalanceRules();
                accountBalanceRules.UpdateMedicareInfo(InHosID, CurrentInHosMark, DiscountPay, PersonalMoney,
                    PersonalAccountPay, AgreementMoney);

			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}


        /// <summary>
        /// The only overload taking strings instead of amounts. Its two strings are forwarded
        /// unparsed, so any format rule lies in the rules layer.
        /// </summary>
        public void UpdateMedicareInfo(string InHosID, int CurrentInHosMark, string medicareInfo, string medicareType)
		{
			try
			{

                BusinessRules.His.Inpatient.AccountBalanceRules accountBalanceRules = new BusinessRules.His.Inpatient.AccountBalanceRules();
                accountBalanceRules.UpdateMedicareInfo(InHosID, CurrentInHosMark, medicareInfo, medicareType);

			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Unlike UpdateMedicareInfo, it sends three decimals ending in Accountpay to
        /// UpdateMedicareBalanceInfo, a different rules method.
        /// </summary>
        public void UpdateMedicareBalanceInfo(string InHosID, int CurrentInHosMark, decimal DiscountPay, decimal PersonalMoney, decimal Accountpay)
		{
			try
			{

                BusinessRules.His.Inpatient.AccountBalanceRules accountBalanceRules = new BusinessRules.His.Inpatient.AccountBalanceRules();
                accountBalanceRules.UpdateMedicareBalanceInfo(InHosID, CurrentInHosMark, DiscountPay, PersonalMoney,
                    Accountpay);

			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}


        /// <summary>
        /// The date range and charge kind id are forwarded as given, with no check that startTime
        /// precedes endTime.
        /// </summary>
        public DataSet QueryPatientSpendResume(DateTime startTime, DateTime endTime, string chargekindid)
        {
            try
            {

                BusinessRules.His.Inpatient.AccountBalanceRules accountBalanceRules = new BusinessRules.His.Inpatient.AccountBalanceRules();
                return accountBalanceRules.QueryPatientSpendResume(startTime, endTime, chargekindid);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Returns the rules layer's DataSet for the period and operator id. A null or empty
        /// operator id is passed on unchanged.
        /// </summary>
        public DataSet InOutPaymentStatic(DateTime startTime, DateTime endTime, string operatorID)
        {
            try
            {

                BusinessRules.His.Inpatient.AccountBalanceRules accountBalanceRules = new BusinessRules.His.Inpatient.AccountBalanceRules();
                return accountBalanceRules.InOutPaymentStatic(startTime, endTime, operatorID);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Takes four filters, and officeID comes before chargeKindID, so two string arguments
        /// swapped by mistake still compile.
        /// </summary>
        public DataSet QueryLeaveHosPatientDetail(DateTime startTime, DateTime endTime, string officeID, string chargeKindID)
        {
            try
            {

                BusinessRules.His.Inpatient.AccountBalanceRules accountBalanceRules = new BusinessRules.His.Inpatient.AccountBalanceRules();
                return accountBalanceRules.QueryLeaveHosPatientDetail(startTime, endTime, officeID, chargeKindID);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public DataSet FindPatientByInvoiceID(string invoiceID)
        {
            try
            {

                BusinessRules.His.Inpatient.AccountBalanceRules accountBalanceRules = new BusinessRules.His.Inpatient.AccountBalanceRules();
                return accountBalanceRules.FindPatientByInvoiceID(invoiceID);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Takes no arguments and returns the rules layer's string directly. As this facade keeps
        /// no state, results from successive calls depend only on the rules layer.
        /// </summary>
        public string GetSegmentationInvoice()
        {
            try
            {

                BusinessRules.His.Inpatient.AccountBalanceRules accountBalanceRules = new BusinessRules.His.Inpatient.AccountBalanceRules();
                return accountBalanceRules.GetSegmentationInvoice();

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public DataSet FindPatientByInhosID(string InhosID)
        {
            try
            {

                BusinessRules.His.Inpatient.AccountBalanceRules accountBalanceRules = new BusinessRules.His.Inpatient.AccountBalanceRules();
                return accountBalanceRules.FindPatientByInhosID(InhosID);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Takes no filter, so the size of the returned DataSet depends entirely on what the rules
        /// query selects.
        /// </summary>
        public DataSet FindAllLeaveHosInfo()
        {
            try
            {

                BusinessRules.His.Inpatient.AccountBalanceRules accountBalanceRules = new BusinessRules.His.Inpatient.AccountBalanceRules();
               return accountBalanceRules.FindAllLeaveHosInfo();

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Here the admission count is an int named INHOSTIMES, passed in the same position that
        /// other methods use for CurrentInHosMark.
        /// </summary>
        public DataSet GetInvoiceInfo(string INHOSID,int INHOSTIMES)
        {
            try
            {

                BusinessRules.His.Inpatient.AccountBalanceRules accountBalanceRules = new BusinessRules.His.Inpatient.AccountBalanceRules();
                return accountBalanceRules.GetInvoiceInfo(INHOSID,INHOSTIMES);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Has the same signature as GetInvoiceInfo but reaches the OuthosInvoice rules method.
        /// </summary>
        public DataSet OuthosInvoice(string INHOSID, int INHOSTIMES)
        {
            try
            {

                BusinessRules.His.Inpatient.AccountBalanceRules accountBalanceRules = new BusinessRules.His.Inpatient.AccountBalanceRules();
                return accountBalanceRules.OuthosInvoice(INHOSID,INHOSTIMES);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public DataSet GetMedicareScal(string INHOSID, int INHOSTIMES)
        {
            try
            {

                BusinessRules.His.Inpatient.AccountBalanceRules accountBalanceRules = new BusinessRules.His.Inpatient.AccountBalanceRules();
                return accountBalanceRules.GetMedicareScal(INHOSID, INHOSTIMES);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Selects by a date range, startetime then endtime, and returns the rules layer's result,
        /// which the facade does not change.
        /// </summary>
        public DataSet GetInhosIDByLEAVEHOSTRANSACTDATE(DateTime startetime, DateTime endtime)
        {
            try
            {

                BusinessRules.His.Inpatient.AccountBalanceRules accountBalanceRules = new BusinessRules.His.Inpatient.AccountBalanceRules();
                return accountBalanceRules.GetInhosIDByLEAVEHOSTRANSACTDATE(startetime, endtime);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Combines the inpatient id with the int admission mark, the same pair used by
        /// FindAccountBalanceInfo, but reaches a different rules query.
        /// </summary>
        public DataSet GetBalanceChargeByInHosIDandCurrentInHosMark(string InHosID, int CurrentInHosMark)
        {
            try
            {
                BusinessRules.His.Inpatient.AccountBalanceRules accountBalanceRules = new BusinessRules.His.Inpatient.AccountBalanceRules();
                return accountBalanceRules.GetBalanceChargeByInHosIDandCurrentInHosMark(InHosID, CurrentInHosMark);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        public DataSet GetOfficeByOfficetype()
        {
            try
            {

                BusinessRules.His.Inpatient.AccountBalanceRules accountBalanceRules = new BusinessRules.His.Inpatient.AccountBalanceRules();
               return accountBalanceRules.GetOfficeByOfficetype();

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// setconfig is passed as an opaque string; the facade neither reads nor validates it.
        /// </summary>
        public DataSet GetOfficeAccount(DateTime stardate, DateTime enddate, string setconfig)
        {
            try
            {

                BusinessRules.His.Inpatient.AccountBalanceRules accountBalanceRules = new BusinessRules.His.Inpatient.AccountBalanceRules();
                return accountBalanceRules.GetOfficeAccount(stardate,enddate, setconfig);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        public DataSet GetFirstCostByWhere(string ihosid, int mark)
        {
            try
            {

                BusinessRules.His.Inpatient.AccountBalanceRules accountBalanceRules = new BusinessRules.His.Inpatient.AccountBalanceRules();
                return accountBalanceRules.GetFirstCostByWhere(ihosid, mark);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Returns a decimal rather than a DataSet, so a missing row cannot come back as null
        /// through this method; what it returns in that case is up to the rules layer.
        /// </summary>
        public decimal GetPersonalMoneyByWhere(string ihosid, int mark)
        {
            try
            {

                BusinessRules.His.Inpatient.AccountBalanceRules accountBalanceRules = new BusinessRules.His.Inpatient.AccountBalanceRules();
                return accountBalanceRules.GetPersonalMoneyByWhere(ihosid, mark);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
