/*
 * Works out the settlement date window and month label for monthly bonus allotment, and passes
 * bonus queries and settle-date writes through to BonusAllotMonthDAO. Every method except the
 * constructor opens its own data access object, builds a DAO over it, and closes the connection in
 * finally, rewrapping any failure as LogonException. The DAO supplies day-of-month values that are
 * spliced onto a year-month prefix to form yyyy-MM-dd strings. getNowMonth uses the DAO's default
 * value to choose between the start and end calculations, and those calls open their own
 * connections while getNowMonth's is still open.
 */
using System;
using System.Data;
using Sylatro.Data;
using EntityDAO.His.Performance;
using EntityData.His.Performance;

namespace BusinessRules.His.Performance
{
	public class BonusAllotMonthRules
	{
		/// <summary>
		/// Holds no state; each method call creates and closes its own connection.
		/// </summary>
		public BonusAllotMonthRules()
		{
			
		}

        /// <summary>
        /// 取月结开始日期
        /// </summary>
        /// <param name="Nowdate"></param>
        /// <returns></returns>
        public string getStartDate(string Nowdate)
        { 
            // Returns the first day of the settlement window that contains Nowdate, as yyyy-MM-dd;
            // Nowdate must begin with a yyyy-MM- prefix and be parseable by Convert.ToDateTime.
            IDataAccess Dal = DataAccessFactory.instance.CreateDataAccess();
            Dal.Open();
            try
            {

                string StartDate = "";
                BonusAllotMonthDAO BonMon = new BonusAllotMonthDAO(Dal);
                // The DAO supplies only the day-of-month of the window start; ToString and Trim
                // turn it into text that can be appended.
                StartDate = BonMon.getStartDate().ToString().Trim();
                // Splices that day onto Nowdate's first eight characters, e.g. a Nowdate in month
                // 05 on day 10 with start day 26 gives day 26 of month 05; a Nowdate shorter than
                // eight characters makes Substring throw.
                StartDate = Nowdate.Substring(0, 8) + StartDate;
                // On or after this month's start day, the window began this month; before it, the
                // window began last month, so the day-10 example falls to the next branch.
                if (Convert.ToDateTime(Nowdate) >= Convert.ToDateTime(StartDate))
                {
                    return StartDate;
                }
                else
                {
                    DateTime dt = DateTime.Parse(StartDate);
                    // AddMonths keeps the day but clamps it to the target month's length, e.g.
                    // start day 31 in a 31-day month steps back to day 30 of a 30-day month.
                    dt = dt.AddMonths(-1);
                    // This branch returns the same yyyy-MM-dd form as built above.
                    return dt.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            catch (Exception e)
            {
                // Parse failures and DAO failures are both rewrapped with the original as the
                // inner exception; finally still closes the connection.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                Dal.Close();
            }
        }


        /// <summary>
        /// 取月结结束日期
        /// </summary>
        /// <param name="Nowdate"></param>
        /// <returns></returns>
        public string getEndDate(string Nowdate)
        {
            // Returns the last day of the settlement window that contains Nowdate, built by
            // splicing the same way getStartDate does.
            IDataAccess Dal = DataAccessFactory.instance.CreateDataAccess();
            Dal.Open();
            try
            {

                string EndDate = "";
                BonusAllotMonthDAO BonMon = new BonusAllotMonthDAO(Dal);
                EndDate = BonMon.getEndDate().ToString().Trim();
                EndDate = Nowdate.Substring(0, 8) + EndDate;
                // Strict less-than, unlike the >= in getStartDate: on the end day itself the
                // result rolls forward, e.g. day 25 with end day 25 returns day 25 of the next
                // month.
                if (Convert.ToDateTime(Nowdate) < Convert.ToDateTime(EndDate))
                {
                    return EndDate;
                }
                else
                {
                    DateTime dt = DateTime.Parse(EndDate);
                    // Steps forward one month, and AddMonths clamps the day to the target month's
                    // length.
                    dt = dt.AddMonths(1);
                    return dt.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                Dal.Close();
            }
        }

        /// <summary>
        /// Converts a yyyyMM bonus month into the yyyy-MM-dd start of its window; when the DAO
        /// default value is "0" the start lies in bonusMonth itself, and otherwise in the month
        /// before.
        /// </summary>
        public string getMonthToStartDate(string bonusMonth)
        {
            IDataAccess Dal = DataAccessFactory.instance.CreateDataAccess();
            Dal.Open();
            try
            {
                string StartDate = "";
                string tmp = "";
                long tmpmonth=0;
                BonusAllotMonthDAO BonMon = new BonusAllotMonthDAO(Dal);
                tmp = BonMon.getDefaulValue();

                if (tmp == "0")
                {
                    // Convert.ToInt32 requires bonusMonth to be all digits; the later Substring
                    // calls require at least six characters with a four-digit year.
                    tmpmonth = Convert.ToInt32(bonusMonth);
                }
                else
                {
                    // January is handled separately because subtracting 1 from yyyy01 would give
                    // month 00, so the year is decremented and 12 is appended; other months just
                    // subtract 1, e.g. ...05 becomes ...04.
                    if (bonusMonth.Substring(4) == "01")
                    {
                        tmpmonth = Convert.ToInt32(bonusMonth);
                        tmpmonth = Convert.ToInt32(bonusMonth.Substring(0, 4)) - 1;
                        tmpmonth = Convert.ToInt32(tmpmonth.ToString() + "12");
                    }
                    else
                    {
                        tmpmonth = Convert.ToInt32(bonusMonth) - 1;
                    }
                }

                StartDate = tmpmonth.ToString();
                // Turns the six-digit number back into yyyy-MM by splitting after the fourth
                // character.
                StartDate = StartDate.Substring(0, 4) + "-" + StartDate.Substring(4);
                // Appends the configured start day, giving the same yyyy-MM-dd shape that
                // getStartDate produces.
                StartDate = StartDate + "-" + BonMon.getStartDate().ToString().Trim();

                return StartDate;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                Dal.Close();
            }
        }

        /// <summary>
        /// Converts a yyyyMM bonus month into the yyyy-MM-dd end of its window, as the counterpart
        /// of getMonthToStartDate: with default value "0" the end lies in the following month, and
        /// otherwise in bonusMonth itself.
        /// </summary>
        public string getMonthToEndDate(string bonusMonth)
        {
            IDataAccess Dal = DataAccessFactory.instance.CreateDataAccess();
            Dal.Open();
            string tmp = "";
            try
            {
                int tmpmonth;
                string EndDate = "";

                BonusAllotMonthDAO BonMon = new BonusAllotMonthDAO(Dal);
                tmp = BonMon.getDefaulValue();

                if (tmp == "0")
                {
                    // December rolls over to January of the next year, since adding 1 to yyyy12
                    // would give month 13; other months just add 1.
                    if (bonusMonth.Substring(4) == "12")
                    {
                        tmpmonth = Convert.ToInt32(bonusMonth.Substring(0, 4)) + 1;
                        tmpmonth = Convert.ToInt32(tmpmonth.ToString() + "01");
                    }
                    else
                    {
                        tmpmonth = Convert.ToInt32(bonusMonth) + 1;
                    }

                    EndDate = tmpmonth.ToString();
                    EndDate = EndDate.Substring(0, 4) + "-" + EndDate.Substring(4);
                    EndDate = EndDate + "-" + BonMon.getEndDate().ToString().Trim();
                }
                else
                {
                    // In this branch bonusMonth is only reformatted to yyyy-MM before the end day
                    // is appended.
                    EndDate = bonusMonth.Substring(0, 4) + "-" + bonusMonth.Substring(4);
                    EndDate = EndDate + "-" + BonMon.getEndDate().ToString().Trim();
                }





                return EndDate;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                Dal.Close();
            }
        }
        /// <summary>
        /// 取得当前绩效发放月份
        /// </summary>
        /// <param name="NowDate"></param>
        /// <returns></returns>
        public string getNowMonth(string NowDate)
        {
            // Names the bonus month for NowDate as yyyyMM: with default value "0" it uses the
            // month the window starts in, and otherwise the month it ends in, matching how
            // getMonthToStartDate and getMonthToEndDate place the window.
            string REutrnDate = "";
            string tmp = "";
            IDataAccess Dal = DataAccessFactory.instance.CreateDataAccess();
            Dal.Open();
            try
            {
                BonusAllotMonthDAO BonMon = new BonusAllotMonthDAO(Dal);
                tmp = BonMon.getDefaulValue();
                if (tmp == "0")
                {
                    // getStartDate and getEndDate open and close their own connections, so a
                    // second connection is open alongside this one during the call.
                    REutrnDate = Convert.ToDateTime(getStartDate(NowDate)).ToString("yyyyMM");
                }
                else
                {
                    REutrnDate = Convert.ToDateTime(getEndDate(NowDate)).ToString("yyyyMM");
                }
                return REutrnDate;

            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                Dal.Close();
            }
        }

        /// <summary>
        ///  取的满足条件的护理工作量的值
        /// </summary>
        /// <param name="nuresItem">所对应护理工作量的护理项目</param>
        /// <param name="startDate">月结开始日期</param>
        /// <param name="endDate">月结结束日期</param>
        /// <param name="dept">科室</param>
        /// <returns>满足条件的护理工作量的值</returns>
        public string getNuresingSum(string nuresItem, string startDate, string endDate, string dept)
        {
            // Passes the item, date range and department straight to the DAO and returns its
            // string result; the return sits after finally, so the connection is already closed
            // when the value is returned.
            string reStr = "";
            IDataAccess Dal = DataAccessFactory.instance.CreateDataAccess();
            Dal.Open();
            try
            {
                BonusAllotMonthDAO BonMon = new BonusAllotMonthDAO(Dal);
                reStr = BonMon.getNuresingSum(nuresItem, startDate, endDate, dept);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                Dal.Close();
            }
            return reStr;
        }
        /// <summary>
        /// 取得未完成汇总的月份
        /// </summary>
        /// <returns></returns>
        public DataSet GetNoGatheringBgMonth()
        {
            // Read-only pass-through to the DAO; finally closes the connection after the DataSet
            // has been obtained.
            IDataAccess Dal = DataAccessFactory.instance.CreateDataAccess();
            Dal.Open();
            try
            {
                BonusAllotMonthDAO BonMon = new BonusAllotMonthDAO(Dal);
                return BonMon.GetNoGatheringBgMonth();
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                Dal.Close();
            }
        }
        /// <summary>
        /// 取得使用过的表
        /// </summary>
        /// <param name="BgMonth"></param>
        /// <returns></returns>
        public DataSet GetBonusFormByBgMonth(string BgMonth)
        {
            // Follows the same open, delegate and close pattern as the other lookups, keyed by
            // BgMonth.
            IDataAccess Dal = DataAccessFactory.instance.CreateDataAccess();
            Dal.Open();
            try
            {
                BonusAllotMonthDAO BonMon = new BonusAllotMonthDAO(Dal);
                return BonMon.GetBonusFormByBgMonth(BgMonth);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                Dal.Close();
            }
        }
        #region 取得最后汇总完成的日期
        /// <summary>
        /// 取得最后汇总完成的日期
        /// </summary>
        /// <param name="BgMonth"></param>
        /// <param name="FormsID"></param>
        /// <returns></returns>
        public DataSet GetCheckDateByBgMonthFormsID(string BgMonth, int FormsID)
        {
            IDataAccess Dal = DataAccessFactory.instance.CreateDataAccess();
            Dal.Open();
            try
            {
                BonusAllotMonthDAO BonMon = new BonusAllotMonthDAO(Dal);
                return BonMon.GetCheckDateByBgMonthFormsID(BgMonth, FormsID);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                Dal.Close();
            }
        }
        #endregion
        #region 取得绩效结算日期
        /// <summary>
        /// 取得绩效结算日期
        /// </summary>
        /// <param name="BgMonth"></param>
        /// <param name="BonusObjectID"></param>
        /// <param name="FormsID"></param>
        /// <returns></returns>
        public DateTime GetPerformanceSettleDate(string BgMonth, string BonusObjectID, int FormsID)
        {
            // Returns the DAO's DateTime directly without any conversion.
            IDataAccess Dal = DataAccessFactory.instance.CreateDataAccess();
            Dal.Open();
            try
            {
                BonusAllotMonthDAO BonMon = new BonusAllotMonthDAO(Dal);
                return BonMon.GetPerformanceSettleDate(BgMonth, BonusObjectID, FormsID);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                Dal.Close();
            }
        }
        #endregion
        #region 设置绩效结算日期
        /// <summary>
        /// 设置绩效结算日期
        /// </summary>
        /// <param name="BgMonth"></param>
        /// <param name="BonusObjectID"></param>
        /// <param name="FormsID"></param>
        /// <param name="SettleDate"></param>
        public void SetPerformanceSettleDate(string BgMonth, string BonusObjectID, int FormsID, DateTime SettleDate)
        {
            IDataAccess Dal = DataAccessFactory.instance.CreateDataAccess();
            Dal.Open();
            try
            {
                BonusAllotMonthDAO BonMon = new BonusAllotMonthDAO(Dal);
                // The fifth argument is DateTime.Now, read when this call runs, and is passed
                // alongside the caller's SettleDate; no transaction is opened around the write.
                BonMon.SetPerformanceSettleDate(BgMonth, BonusObjectID, FormsID, SettleDate, DateTime.Now);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                Dal.Close();
            }
        }
        #endregion
    }
}
