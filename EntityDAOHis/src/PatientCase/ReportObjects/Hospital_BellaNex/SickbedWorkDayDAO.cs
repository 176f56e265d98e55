/*
 * Reads figures for the sickbed work-day report through the IDataAccess given to the constructor.
 * It returns the clinical offices that have beds and a nonzero case amount, and discharge totals
 * per office and doctor over a date range. Both query overloads count discharged cases and sum
 * their in-hospital days from E_PATHOLOGICALFIRSTPAGE, filtered on LEAVEHOSDATE. One overload
 * covers all offices and returns office names; the other covers one office by id. Each result
 * comes back in a new DataSet under a fixed table name.
 */
using System;
using System.Data;
using EntityData.His.PatientCase;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

namespace EntityDAO.His.PatientCase.ReportObjects.Hospital_BellaNex
{
    /// <summary>
    /// 病床工作日
    /// </summary>
    public class SickbedWorkDayDAO : IEntityDAO 
    {
        /// <summary>
        /// Assigned only by the IDataAccess constructor; an instance built with the parameterless
        /// constructor keeps data null, and its query methods cannot run.
        /// </summary>
        private IDataAccess data;

        public SickbedWorkDayDAO()
        {

        }
        public SickbedWorkDayDAO(IDataAccess data)
        {
            this.data = data;
        }

       #region//接口声明的方法
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            return null;
        }

        public void insertEntity(DataSet entityData)
        {
            
        }

        public void updateEntity(DataSet entityData)
        {
            
        }

        public void deleteEntity(DataSet entityData)
        {
            
        }

       #endregion

        #region 基础数据

        public DataSet LoadOfficesFromT_OFFICE_For_BATJ()
        {
            try
            {
                string strSQL = string.Empty;
                DataSet dataSet = new DataSet();
                // Joins each office to R_OFFICEPATIENTCASEAMOUNT and keeps clinical offices with a
                // nonzero BEDAMOUNT and a nonzero AMOUNT, leaving out rows whose DEPARTMENT holds
                // the all-departments value. There is no DISTINCT, so an office appears once per
                // matching row of B.
                strSQL = "SELECT A.OFFICE,A.OFFICEID,A.BEDAMOUNT FROM T_OFFICE A,R_OFFICEPATIENTCASEAMOUNT B " +
                    " WHERE A.OFFICEID = B.OFFICEID AND  A.OFFICETYPE= '临床' AND A.DEPARTMENT <> '所有部门' AND A.BEDAMOUNT <> 0 AND B.AMOUNT <>0";
                data.ExecuteDataset(strSQL, dataSet, "OfficeNames");

                return dataSet;
            }
            catch(LogonException ex)
            {
                // Only LogonException is caught and rewrapped here; any other exception from the
                // query reaches the caller unwrapped.
                throw new LogonException(ex.Message,ex);
            }
            
        }

        #endregion

        #region：病床工作日
        /// <summary>
        /// Totals discharges per office name and doctor across all offices: COUNT(INHOSID) becomes
        /// LEAVEHOSCOUNTER and SUM(INHOSDAYS) becomes SICKBEDWORKDAY, in table
        /// IMPROPRIATESICKBEDCOUNT.
        /// </summary>
        public DataSet SelectRecordByOfficeIdDAO(DateTime StartDate, DateTime EndDate,bool isINHOSDOCTOR)
        {
            try
            {
                string strSQL = string.Empty;
                QueryParameterCollection parameters;
                DataSet data_Set = new DataSet();
                parameters = new QueryParameterCollection(2);

                parameters.Add("@StartDate", StartDate.Date);
                // The end bound is moved to 23:59:59 of EndDate's day so the whole last day is
                // included; an EndDate at 14:30 still counts a discharge at 20:00 that day.
                parameters.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));

                // The flag picks the doctor column to group by: CHARGEDOCTOR when false,
                // INHOSDOCTOR when true. Both are aliased DOCTOR, so callers read the same column
                // either way. Rows whose INHOSID is a single space fail the INHOSID test and are
                // not counted.
                if (!isINHOSDOCTOR)
                {
                    strSQL = "SELECT T_OFFICE.OFFICE AS OFFICE,CHARGEDOCTOR AS DOCTOR,COUNT(INHOSID) AS LEAVEHOSCOUNTER,SUM(INHOSDAYS) AS SICKBEDWORKDAY "
                        + "FROM E_PATHOLOGICALFIRSTPAGE,T_OFFICE " +
                        " WHERE INHOSID <>' 'AND LEAVEHOSDATE >= @StartDate AND LEAVEHOSDATE <= @EndDate AND T_OFFICE.OFFICEID = E_PATHOLOGICALFIRSTPAGE.LEAVEOFFICEID GROUP BY OFFICE,CHARGEDOCTOR";
                }
                else
                {
                    strSQL = "SELECT T_OFFICE.OFFICE AS OFFICE,INHOSDOCTOR AS DOCTOR,COUNT(INHOSID) AS LEAVEHOSCOUNTER,SUM(INHOSDAYS) AS SICKBEDWORKDAY "
                          + "FROM E_PATHOLOGICALFIRSTPAGE,T_OFFICE " +
                          " WHERE INHOSID <>' 'AND LEAVEHOSDATE >= @StartDate AND LEAVEHOSDATE <= @EndDate AND T_OFFICE.OFFICEID = E_PATHOLOGICALFIRSTPAGE.LEAVEOFFICEID GROUP BY OFFICE,INHOSDOCTOR";
                }  

                data.ExecuteDataset(strSQL, parameters, data_Set, "IMPROPRIATESICKBEDCOUNT");
                return data_Set;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Same totals for one office matched on LEAVEOFFICEID and grouped by CHARGEDOCTOR only.
        /// The office comes back as its id rather than its name, and the day sum is named
        /// INHOSDAYS, not SICKBEDWORKDAY.
        /// </summary>
        public DataSet SelectRecordByOfficeIdDAO(string officeID,DateTime StartDate, DateTime EndDate)
        {
            try
            {
                string strSQL = string.Empty;
                QueryParameterCollection parameters;
                DataSet data_Set = new DataSet();
                parameters = new QueryParameterCollection(7);

                // StartDate is taken from midnight here, as in the overload above, so discharges
                // earlier on that day are counted.
                parameters.Add("@StartDate", StartDate.Date);
                parameters.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));               
                parameters.Add("@OFFICEID", officeID);

                strSQL = "SELECT LEAVEOFFICEID,CHARGEDOCTOR,COUNT(INHOSID) AS LEAVEHOSCOUNTER,SUM(INHOSDAYS) AS INHOSDAYS "
                                + "FROM E_PATHOLOGICALFIRSTPAGE " +
                                " WHERE INHOSID <>' '" +
                                "AND LEAVEHOSDATE >= @StartDate " +
                                "AND LEAVEHOSDATE <= @EndDate " +
                                "AND LEAVEOFFICEID  = @OfficeID GROUP BY LEAVEOFFICEID,CHARGEDOCTOR";


                data.ExecuteDataset(strSQL, parameters, data_Set, "IMPROPRIATESICKBEDCOUNT");
                return data_Set;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            } 
        }

        #endregion
    }
}
