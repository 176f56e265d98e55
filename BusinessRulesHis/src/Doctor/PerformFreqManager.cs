/*
 * Decides whether an order with a given execution frequency should run today, using frequency rows
 * held in a static DataSet cache. The default constructor fills the cache from
 * PerfromFreqRules.FindAll only while it is empty. The other constructor overwrites the cache for
 * every instance. IsRequireExec reads SPACEDAY: 0 means run every day, a positive value means a
 * day interval, and a negative value means weekday flags.
 */
using BusinessRules.His.Common;
using System.Data;
using System;
using System.Collections;

namespace BusinessRules.His.Doctor
{
    class PerformFreqManager
    {
        /// <summary>
        /// Static, so the cache is shared by every instance and loaded at most once by the default
        /// constructor.
        /// </summary>
        private static DataSet _PerformFreqDataSet = null; 

        public PerformFreqManager()
        {
            if (PerformFreqDataSet == null)
            {
                PerfromFreqRules rules = new PerfromFreqRules();
                PerformFreqDataSet = rules.FindAll();
            }
        }

        /// <summary>
        /// Replaces the shared cache, which also changes results for instances created earlier.
        /// </summary>
        public PerformFreqManager(System.Data.DataSet performFreqDataSet)
        {
            PerformFreqDataSet = performFreqDataSet;
        }

        public System.Data.DataSet PerformFreqDataSet
        {
            get { return _PerformFreqDataSet; }
            set { _PerformFreqDataSet = value; }
        }

        public bool IsRequireExec(string execFreqID, DateTime startExecTime)
        {
            // Rows.Find works only if table 0 has a primary key. An ID that is not found means the
            // order runs.
            DataRow drPerformFreq = _PerformFreqDataSet.Tables[0].Rows.Find(new object[] { execFreqID });

            if (drPerformFreq == null)
                return true;

            int day = 0;
            day = System.Convert.ToInt32(drPerformFreq["SPACEDAY"]);

            if (day == 0)
                return true;

            if (day > 0)
            {
                DateTime today = System.DateTime.Now;
                // Round-tripping through a short date string drops the time of day, so only whole
                // calendar days are compared.
                today = System.Convert.ToDateTime(today.ToShortDateString());

                TimeSpan ts = today.Subtract(System.Convert.ToDateTime(startExecTime.ToShortDateString()));

                int intervalDays = (int)ts.TotalDays;

                if (intervalDays < 0)
                {
                    return false;
                }
                else if (intervalDays > 0)
                {
                    // Runs on the start day and then every (SPACEDAY + 1) days. For example, with
                    // SPACEDAY 1: interval 1 gives 1 % 2 = 1, so false; interval 2 gives 0, so
                    // true.
                    int dayQr = day + 1;
                    int remainder = intervalDays % dayQr;

                    if (remainder != 0)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }

            else if (day < 0)
            {
                // Any weekday column value greater than zero means the order runs on that day.
                Hashtable htWeekDay = ConvertToList(drPerformFreq);

                DateTime today = System.DateTime.Now;

                if (System.Convert.ToInt32(htWeekDay[today.DayOfWeek]) > 0)
                    return true;
                else
                    return false;
            }

            return false;
        }

        /// <summary>
        /// Maps each DayOfWeek to the raw value of its column, without converting it.
        /// </summary>
        public Hashtable ConvertToList(DataRow drPeformFreq)
        {

            Hashtable htWeekDay = new Hashtable() { { DayOfWeek.Sunday,drPeformFreq["SUNDAY"] }, 
                                                    { DayOfWeek.Monday,drPeformFreq["MONDAY"] }, 
                                                    { DayOfWeek.Tuesday,drPeformFreq["TUESDAY"] }, 
                                                    { DayOfWeek.Wednesday,drPeformFreq["WEDNESDAY"] }, 
                                                    { DayOfWeek.Thursday,drPeformFreq["THURSDAY"] }, 
                                                    { DayOfWeek.Friday,drPeformFreq["FRIDAY"] }, 
                                                    { DayOfWeek.Saturday,drPeformFreq["SATURDAY"] } };
            return htWeekDay;
        }
 
    }
}
