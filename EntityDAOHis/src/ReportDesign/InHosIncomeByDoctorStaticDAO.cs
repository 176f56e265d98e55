/*
 * Reads the doctor income summary table and the summary item list for a per-doctor income report.
 * Each method fills a named table in a new DataSet through the injected IDataAccess.
 * GetDoctorInComeStatic turns its coded arguments into optional WHERE fragments and matching
 * parameters. Failures are rethrown as LogonException.
 */
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System;
namespace EntityDAO.His.ReportDesign
{
	public class InHosIncomeByDoctorStaticDAO
	{
		/// <summary>
		/// Set only by the one-argument constructor; instances built with the parameterless
		/// constructor have no data access to query with.
		/// </summary>
		private IDataAccess data;
		public InHosIncomeByDoctorStaticDAO()
		{
		}
		public InHosIncomeByDoctorStaticDAO(IDataAccess data)
		{	
			this.data = data;
		}
		/// <summary>
		/// 获取汇总项目
		/// </summary>
		/// <returns></returns>
		public DataSet GetSumMarkInfo()
		{
			DataSet ds=new DataSet();
			// Fills a table named D_SUMMARY_INFO with each distinct reportItem once.
			string sql="select distinct reportItem from D_SUMMARY_INFO";
			try
			{
				data.ExecuteDataset(sql,ds,"D_SUMMARY_INFO");
				return ds;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 获取医生信息
		/// </summary>
		/// <returns></returns>
		public DataSet GetDoctorInfo()
		{
			DataSet ds=new DataSet();
			// The GROUP BY over all three selected columns makes each doctor, office and executing
			// office combination appear once.
			string sql="select DoctorName,DoctorOffice,ExecOffice from H_DOCTORINCOMESTATIC group by DoctorName,DoctorOffice,ExecOffice";
			try
			{
				data.ExecuteDataset(sql,ds,"H_DOCTORINCOMESTATIC");
				return ds;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 获取医生就诊患者收入统计数据
		/// </summary>
		/// <returns></returns>
		public DataSet GetDoctorInComeStatic(string patientType, int jzType,DateTime startTime,DateTime endTime,int inhosState)
		{
			DataSet ds=new DataSet();
			string sql=string.Empty;
			string jztypeSql=string.Empty;
            string sickTypeSql=string.Empty;

            try
            {
                QueryParameterCollection Params = new QueryParameterCollection();

                // patientType "0" means no sick-type filter; any other string is bound as
                // @PATIENTTYPE at the end of the method.
                if (patientType == "0")
                {
                    sickTypeSql = "";
                }
                else
                {
                    sickTypeSql = " and  SickType = @PATIENTTYPE ";
                }
                // jzType 0 and 1 each allow a pair of ACCOUNTSTYPE values; any other number adds
                // no account-type filter.
                if (jzType == 0)
                {
                    jztypeSql = " AND (ACCOUNTSTYPE = '滚动'  or ACCOUNTSTYPE = '入院记一次') ";
                }
                else if (jzType == 1)
                {
                    jztypeSql = " AND (ACCOUNTSTYPE = '记帐' or ACCOUNTSTYPE = '划价') ";
                }
                else
                {
                    jztypeSql = "";
                }

                // Sums MONEY and WORKCOUNT per doctor, office, executing office and report item.
                // For example, inhosState 1, jzType 1 and patientType "2" give INHOSSTATE = 0,
                // ACCOUNTSTYPE in the 记帐/划价 pair, and SickType = "2".
                sql = " SELECT DOCTORNAME,DOCTOROFFICE,EXECOFFICE,REPORTITEM,SUM(MONEY) AS MONEY,SUM(WORKCOUNT) AS WORKCOUNT " +
                    " FROM H_DOCTORINCOMESTATIC" +
                    " WHERE INHOSSTATE = @INHOSSTATE AND OPERATEDATE BETWEEN @STARTTIME AND @ENDTIME " + jztypeSql+sickTypeSql +
                    " GROUP BY DOCTORNAME,DOCTOROFFICE,EXECOFFICE,REPORTITEM ";


                // The stored flag is the inverse of the argument: inhosState 1 binds 0, and
                // inhosState 0 binds 1.
                if (inhosState == 1)
                {
                    Params.Add("@INHOSSTATE", 0);
                }
                if (inhosState == 0)
                {
                    Params.Add("@INHOSSTATE", 1);
                }
        
					
					Params.Add("@STARTTIME", startTime);
					Params.Add("@ENDTIME", endTime );

                    if ( patientType != "0" )
                    {
                        Params.Add("@PATIENTTYPE", patientType);
                    }
				
				data.ExecuteDataset(sql,Params,ds,"DoctorInComeStatic");
				return ds;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
	}
}
