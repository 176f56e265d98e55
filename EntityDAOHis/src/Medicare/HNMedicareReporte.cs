/*
 * Builds a report of summed DISCOUNTPAY for each medical department and person type, over
 * discharges inside a time window. It runs one parameterized query through the IDataAccess passed
 * to the constructor and returns the filled DataSet.
 */
using System;
using System.Linq;
using EntityDAO.His;
using Sylatro.Data;
using System.Data;
using Sylatro.LoggingService;
using Sylatro;

namespace EntityDAO.His.Medicare
{
	public  class HNMedicareReporte
	{

        LogService log;
        IDataAccess data;
        public HNMedicareReporte(IDataAccess data)
        {
            this.data = data;
            log = LogService.Createinstance("Register");
        }

        /// <summary>
        /// Leaves data unset, so GetMedicareReporte needs an instance built with the other
        /// constructor.
        /// </summary>
        public HNMedicareReporte()
        {
        }



           public DataSet GetMedicareReporte(DateTime startetime, DateTime endtime)
           {
               // Balance rows with OPERATETYPE 4 are dropped, as are rows whose person type equals
               // the quoted literal. The window is half-open: a discharge at startetime is
               // counted, but one at exactly endtime is not.
               String sql = "select sum(a.DISCOUNTPAY) as DISCOUNTPAY, d.MEDICALDEPART,e.PERSONTYPE from H_BALANCE_RECORD a,H_LEAVEHOS_RECORD b,T_MEDICARE_INOUTAUDITING c,T_MEDICAL_MATCH d,T_MEDIPERSON_TYPE e where a.INHOSID=b.INHOSID and a.CURRENTINHOSMARK=b.CURRENTINHOSMARK and a.OPERATETYPE<>4 and b.INHOSID=c.INHOSID and b.INHOSTIMES=c.INHOSNUMBER and c.PERSONTYPEID=e.PERSONTYPEID  and e.PERSONTYPE=d.PERSONTYPE and d.PERSONTYPE<>'自费' and  b.LEAVEHOSTRANSACTDATE>=:STARTTIME and b.LEAVEHOSTRANSACTDATE<:ENDTIME group by d.MEDICALDEPART,e.PERSONTYPE";
               DataSet ds = new DataSet();
               QueryParameterCollection parm = new QueryParameterCollection(2);
               parm.Add(":STARTTIME", startetime);
               parm.Add(":ENDTIME", endtime);
               data.ExecuteDataset(sql, parm, ds);
               return ds;
           
           
           }

	}
}
