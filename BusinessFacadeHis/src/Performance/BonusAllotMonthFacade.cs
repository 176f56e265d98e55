/*
 * Relays date, month and sum lookups, as well as reads and writes of a settle date, to a new
 * BusinessRules.His.Performance.BonusAllotMonthRules object on each call. Dates and months go in
 * and come out as strings, except for the settle date, which is a DateTime. The facade keeps no
 * state, so it does not enforce any order between reading and setting a settle date. It derives
 * from MarshalByRefObject so callers in another application domain use it through a proxy. Every
 * method rethrows any failure as a LogonException built from the original message and exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Performance
{
	/// <summary>
    /// BonusAllotMonthFacade 的摘要说明。
	/// </summary>
    public class BonusAllotMonthFacade:MarshalByRefObject
    {
        /// <summary>
        /// Empty constructor; every method creates its own rules object, so nothing is stored on
        /// the instance.
        /// </summary>
        public BonusAllotMonthFacade()
		{
		}

        public string getStartDate(string NowDate)
        {
            try
            {
                BusinessRules.His.Performance.BonusAllotMonthRules rules = new BusinessRules.His.Performance.BonusAllotMonthRules();
                // NowDate is passed on as a string without being parsed here, so its expected
                // format and any parsing errors are the rules layer's concern; those errors reach
                // the caller as a LogonException.
                return rules.getStartDate(NowDate);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }

        public string getEndDate(string NowDate)
        {
            try
            {
                BusinessRules.His.Performance.BonusAllotMonthRules rules = new BusinessRules.His.Performance.BonusAllotMonthRules();
                // Pairs with getStartDate: both take the same NowDate string, and this one returns
                // the end of the period as a string.
                return rules.getEndDate(NowDate);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }

        public string getMonthToStartDate(string bonusMonth)
        {
            try
            {
                BusinessRules.His.Performance.BonusAllotMonthRules rules = new BusinessRules.His.Performance.BonusAllotMonthRules();
                // Turns a bonus month string into a start date string in the rules layer; the
                // facade does not check the month format.
                return rules.getMonthToStartDate(bonusMonth);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }

        public string getMonthToEndDate(string bonusMonth)
        {
            try
            {
                BusinessRules.His.Performance.BonusAllotMonthRules rules = new BusinessRules.His.Performance.BonusAllotMonthRules();
                // End-date counterpart of getMonthToStartDate, taking the same bonusMonth string.
                return rules.getMonthToEndDate(bonusMonth);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }

        public string getNowMonth(string BonusDate)
        {
            try
            {
                BusinessRules.His.Performance.BonusAllotMonthRules rules = new BusinessRules.His.Performance.BonusAllotMonthRules();
                // Goes from a date string back to a month string, the reverse direction of
                // getMonthToStartDate and getMonthToEndDate.
                return rules.getNowMonth(BonusDate);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }

        public string getNuresingSum(string nuresItem, string startDate, string endDate, string dept)
        {
            try
            {
                BusinessRules.His.Performance.BonusAllotMonthRules rules = new BusinessRules.His.Performance.BonusAllotMonthRules();
                // All four strings, including the start and end dates, are forwarded unchanged,
                // and the sum comes back as a string, so callers must parse it themselves if they
                // need a number.
                return rules.getNuresingSum(nuresItem, startDate, endDate, dept);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }
        /// <summary>
        /// 取得尚未进行奖金归集录入的月份
        /// </summary>
        /// <returns></returns>
        public DataSet GetNoGatheringBgMonth()
        {
            try
            {
                BusinessRules.His.Performance.BonusAllotMonthRules rules = new BusinessRules.His.Performance.BonusAllotMonthRules();
                // Takes no arguments; the DataSet built by the rules layer is returned as it is.
                return rules.GetNoGatheringBgMonth();
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }
        /// <summary>
        /// 通过月份取得当月奖惩调整单信息
        /// </summary>
        /// <param name="BgMonth">月份</param>
        /// <returns></returns>
        public DataSet GetBonusFormByBgMonth(string BgMonth)
        {
            try
            {
                BusinessRules.His.Performance.BonusAllotMonthRules rules = new BusinessRules.His.Performance.BonusAllotMonthRules();
                return rules.GetBonusFormByBgMonth(BgMonth);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }
        /// <summary>
        /// 通过检核日期和月份检索是否已经进行了检核操作
        /// </summary>
        /// <param name="BgMonth"></param>
        /// <param name="FormsID"></param>
        /// <returns></returns>
        public DataSet GetCheckDateByBgMonthFormsID(string BgMonth,int FormsID)
        {
            try
            {
                BusinessRules.His.Performance.BonusAllotMonthRules rules = new BusinessRules.His.Performance.BonusAllotMonthRules();
                // The month string and the integer FormsID are forwarded together; any rows found
                // are in the returned DataSet.
                return rules.GetCheckDateByBgMonthFormsID(BgMonth,FormsID);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }

        /// <summary>
        /// 根据奖励月份、奖惩对象、奖惩调整单代码获得奖金核对日期
        /// </summary>
        /// <param name="BgMonth"></param>
        /// <param name="BonusObjectID"></param>
        /// <param name="FormsID"></param>
        /// <returns></returns>
        public DateTime GetPerformanceSettleDate(string BgMonth, string BonusObjectID, int FormsID)
        {
            try
            {
                BusinessRules.His.Performance.BonusAllotMonthRules rules = new BusinessRules.His.Performance.BonusAllotMonthRules();
                // Read side of the pair with SetPerformanceSettleDate; both use the same three
                // values as the key.
                return rules.GetPerformanceSettleDate(BgMonth,BonusObjectID,FormsID);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }

        /// <summary>
        /// 设置奖金核对日期
        /// </summary>
        /// <param name="BgMonth"></param>
        /// <param name="BonusObjectID"></param>
        /// <param name="FormsID"></param>
        /// <param name="SettleDate"></param>
        public void SetPerformanceSettleDate(string BgMonth, string BonusObjectID, int FormsID, DateTime SettleDate)
        {
            try
            {
                BusinessRules.His.Performance.BonusAllotMonthRules rules = new BusinessRules.His.Performance.BonusAllotMonthRules();
                  // Write side of the pair with GetPerformanceSettleDate; nothing is returned, so
                  // callers can confirm the stored value only by reading it back with the same
                  // three key values.
                  rules.SetPerformanceSettleDate(BgMonth,BonusObjectID,FormsID,SettleDate);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }
		
	}
}
