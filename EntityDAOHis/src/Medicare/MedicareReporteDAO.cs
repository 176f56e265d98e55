/*
 * Reads report data from the hospital database through an IDataAccess instance: discharged
 * inpatients, clinic patients, and the list of special person types. Both patient queries join the
 * leave-hospital record to audit, balance, patient, disease and person-type tables, filter on one
 * person type and a range of transaction dates, and return rows newest first. Each method builds
 * its SQL, adds named parameters, fills a new DataSet and returns it, so no state changes between
 * calls.
 */
using System;
using Sylatro.Data;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.LoggingService;

namespace EntityDAO.His.Medicare
{
    /// <summary>
    /// Desc:医疗照顾报表DAO类--（-2000医疗照顾报表管理）
    /// </summary>
    public class MedicareReporteDAO
    {
        private IDataAccess data;
        private LogService log;
        /// <summary>
        /// Only this constructor assigns data, which all three query methods use.
        /// </summary>
        public MedicareReporteDAO(IDataAccess data)
        {
            this.data = data;
            log = LogService.Createinstance("Register");
        }
        public MedicareReporteDAO()
        { }

        /// <summary>
        ///   查询住院患者信息
        /// </summary>
        /// <param name="PERSONTYPE">类别</param>
        /// <param name="StarteTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        public DataSet GetPatienInfo(string PERSONTYPE, DateTime StarteTime, DateTime EndTime)
        {            
            // Balance records with OPERATETYPE 4 are left out, as in the clinic query below.
            string strSql = "select a.ENTERHOSDATE,a.LEAVEHOSDATE,a.LEAVEHOSDIAGNOSEID,a.INHOSDAYS,e.SICKNESSNAME,f.PERSONTYPE,c.TOTALCONSUMEMONEY,c.DISCOUNTPAY,c.PERSONALMONEY,c.PREPAY5,d.PATIENTNAME,d.AGE,d.SEX,d.WORKUNIT,d.PATIENTNAME,d.IDENTITYCARD,d.MEDICARESAFETYID,d.ADDRESS,b.C_COMMUNITYNUM,b.C_COMMUNITYNAME,b.INHOSDIAGNOSE,b.MEDICARETOTAL,b.MEDICAREINHOSNUMBER from " +
                           " H_LEAVEHOS_RECORD a left join T_MEDICARE_INOUTAUDITING b on a.INHOSID=b.INHOSID and a.INHOSTIMES=b.INHOSNUMBER " +
                           " left join H_BALANCE_RECORD c on a.INHOSID=c.INHOSID and a.CURRENTINHOSMARK=c.CURRENTINHOSMARK and c.OPERATETYPE<>4 " +
                           " left join T_PATIENT_INFO d on a.DIAGNOSEID=d.DIAGNOSEID " +
                           " left join S_SICKNESSCODE e on b.SINGLEDISEASEID=e.SICKNESSID" +
                           " left join T_MEDIPERSON_TYPE f on b.PERSONTYPEID=f.PERSONTYPEID" +
                           " where f.PERSONTYPE=@PERSONTYPE and date( a.LEAVEHOSTRANSACTDATE)>= @StarteTime and date( a.LEAVEHOSTRANSACTDATE)< @EndTime order by a.LEAVEHOSTRANSACTDATE desc";              
            DataSet DataSetResult = new DataSet();
            // The date filter compares only the date part and is half-open: a start of day 1 and
            // an end of day 2 return discharges of day 1 only, so to include the last day pass the
            // day after it. Because the WHERE tests f.PERSONTYPE, rows with no matching audit or
            // person-type row are dropped even though those joins are left joins.
            QueryParameterCollection parameterCollection=new QueryParameterCollection(3);
            parameterCollection.Add("@StarteTime", StarteTime);
            parameterCollection.Add("@EndTime", EndTime);
            // The collection is sized for the three parameters added here, and each name must
            // match an @ placeholder in the SQL.
            parameterCollection.Add("@PERSONTYPE", PERSONTYPE);

            data.ExecuteDataset(strSql, parameterCollection, DataSetResult);
            return DataSetResult;
                 
        }

        /// <summary>
        /// 查询医疗照顾特殊人员类别
        /// </summary>
        public DataSet FindPersontype()
        {
            //查询医疗照顾特殊人员类别
            string strSql = "select * from T_MEDIPERSON_TYPE";
            DataSet DataSetResult = new DataSet();
            // With no parameters, every row of the person-type table is returned; its PERSONTYPE
            // column holds the values the two patient queries compare against.
            data.ExecuteDataset(strSql, DataSetResult);
            return DataSetResult;
        }

      
       
     
        /// <summary>
        ///   查询门诊患者信息
        /// </summary>
        /// <param name="PERSONTYPE">类别</param>
        /// <param name="StarteTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        public DataSet GetClinicPatienInfo(string PERSONTYPE, DateTime StarteTime, DateTime EndTime)
        {
            // Unlike the inpatient query, the audit join here matches on CURRENTINHOSMARK; as in
            // the inpatient query, balance records with OPERATETYPE 4 are left out.
            string strSql = "select a.ENTERHOSDATE,a.LEAVEHOSDATE,a.INHOSID,a.ENTERHOSOFFICEID,h.OFFICE,b.OUTHOSDIAGNOSE,b.TOTALASSISTANCE,a.INHOSDAYS,e.SICKNESSNAME,f.PERSONTYPE,c.TOTALCONSUMEMONEY,c.DISCOUNTPAY,c.PERSONALMONEY,c.PREPAY5,c.PREPAY4,d.PATIENTNAME,d.AGE,d.SEX,d.WORKUNIT,d.PATIENTNAME,d.IDENTITYCARD,d.MEDICARESAFETYID,d.ADDRESS,b.C_COMMUNITYNUM,b.C_COMMUNITYNAME,b.INHOSDIAGNOSE,b.MEDICARETOTAL,b.MEDICAREINHOSNUMBER,g.DEPARTEID,g.DEPARTENAME from " +
                           " H_LEAVEHOS_RECORD a left join T_MEDICARE_INOUTAUDITING b on a.INHOSID=b.INHOSID and a.CURRENTINHOSMARK=b.INHOSNUMBER " +
                           " left join H_BALANCE_RECORD c on a.INHOSID=c.INHOSID and a.CURRENTINHOSMARK=c.CURRENTINHOSMARK and c.OPERATETYPE<>4 " +
                           " left join T_PATIENT_INFO d on a.DIAGNOSEID=d.DIAGNOSEID " +
                           " left join T_WORKDEPARTE g on d.WORKUNIT=g.DEPARTENAME" +
                           " left join S_SICKNESSCODE e on b.SINGLEDISEASEID=e.SICKNESSID" +
                           " left join T_MEDIPERSON_TYPE f on b.PERSONTYPEID=f.PERSONTYPEID" +
                            //获取科室
                           " left join T_OFFICE h on a.ENTERHOSOFFICEID=h.OFFICEID" +

                           " where f.PERSONTYPE=@PERSONTYPE and a.FEETYPEID=@FEETYPEID and date( a.LEAVEHOSTRANSACTDATE)>= @StarteTime and date( a.LEAVEHOSTRANSACTDATE)< @EndTime order by a.LEAVEHOSTRANSACTDATE desc";
            DataSet DataSetResult = new DataSet();
            // The date and person-type filters work as in the inpatient query. The extra join to
            // T_WORKDEPARTE matches the patient's work unit by department name, so two departments
            // sharing a name yield two rows for one record.
            QueryParameterCollection parameterCollection = new QueryParameterCollection(4);
            parameterCollection.Add("@StarteTime", StarteTime);
            parameterCollection.Add("@EndTime", EndTime);
            parameterCollection.Add("@PERSONTYPE", PERSONTYPE);
            // The fee type is fixed here rather than taken from the caller, so only records of
            // this fee type are reported; it is the fourth parameter the collection was sized for.
            parameterCollection.Add("@FEETYPEID", "0003");
            data.ExecuteDataset(strSql, parameterCollection, DataSetResult);
            return DataSetResult;

        }
        
    }
}
