/*
 * Builds three report queries over the clinical path tables and hands back their rows as a DataSet
 * or an int array. Each method keeps the SQL text fixed, binds every caller value as a named
 * parameter, and runs it through the inherited _dataAccess. Any failure is rethrown as
 * LogonException with the original exception kept as the inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
namespace EntityDAO.His.ReportDesign
{
	public class CPPatientsMonthReportDAO: CPReportBaseDAO
	{
		public CPPatientsMonthReportDAO(IDataAccess dataaccess):base(dataaccess)
		{
		}
		
		/// <summary>
		/// Joins enabled paths to patient-path rows and to a set r. The set r unions H_INHOS_RECORD
		/// and H_LEAVEHOS_RECORD rows that match a first-page record on the same visit, then groups
		/// them so a visit found in both appears once.
		/// </summary>
		public DataSet GetInCPInfo(DateTime startTime,DateTime endTime,string officeID,string pathID)
		{
			string strSql="select p.INHOSID,p.CURRENTINHOSMARK,c.CLINICALPATHID,c.CLINICALPATHNAME,c.PATHTYPE,c.OFFICEID,t.OFFICE,c.DATEOFADMISSION,p.INTOPATHTIME,p.OUTPATHTIME,p.ISNORMAL,r.INHOSDIAGNOSE\r\n                            from \r\n                            CP_CLINICALPATH c\r\n                            LEFT JOIN T_OFFICE t ON c.OFFICEID = t.OFFICEID,\r\n                            CP_PATIENTSCLINICAL p,\r\n                            (\r\n                                 select INHOSID,CURRENTINHOSMARK,INHOSDIAGNOSE\r\n                                    from (\r\n                                    SELECT H.INHOSID,H.CURRENTINHOSMARK,e.INHOSDIAGNOSE\r\n                                    FROM H_INHOS_RECORD H ,E_PATHOLOGICALFIRSTPAGE e\r\n                                    WHERE e.INHOSID = H.INHOSID and e.CURRENTINHOSMARK = H.INHOSTIMES\r\n                                    union ALL\r\n                                    select H.INHOSID,H.CURRENTINHOSMARK,e.INHOSDIAGNOSE\r\n                                    FROM H_LEAVEHOS_RECORD H,E_PATHOLOGICALFIRSTPAGE e\r\n                                    WHERE e.INHOSID = H.INHOSID and e.CURRENTINHOSMARK = H.INHOSTIMES\r\n                                    ) y group by INHOSID,CURRENTINHOSMARK,INHOSDIAGNOSE\r\n                            ) r\r\n                            where c.CLINICALPATHID = p.CLINICALPATHID and c.ISENABLE = 1 \r\n                            and r.INHOSID = p.INHOSID and r.CURRENTINHOSMARK = p.CURRENTINHOSMARK {0}";
			try
			{
				System.Data.DataSet dsRet=new DataSet();				
				QueryParameterCollection Params=new QueryParameterCollection();				 
				string strWhere=string.Empty;				
				// The time filter is always applied, and BETWEEN includes both endpoints.
				strWhere+=" and p.INTOPATHTIME BETWEEN @STARTTIME AND @ENDTIME";				
				Params.Add("@STARTTIME",startTime);				
				Params.Add("@ENDTIME",endTime);				 
				// A null or empty officeID adds no office filter, so every office is returned.
				// When a value is given, t.OFFICEID must equal it, which also drops paths whose
				// LEFT JOIN found no T_OFFICE row.
				if (!string.IsNullOrEmpty(officeID)  )				
				{					
					strWhere+=" and t.OFFICEID=@OFFICEID";					
					Params.Add("@OFFICEID",officeID);				
				}				 

				if (!string.IsNullOrEmpty(pathID)  )				
				{					
					strWhere+=" and c.CLINICALPATHID = @PATHID";					
					Params.Add("@PATHID",pathID);				
				}
				// The where text built above goes into the {0} slot at the end of the fixed SQL.
				// Only constant fragments enter the text; the values travel as parameters.
				_dataAccess.ExecuteDataset(string.Format(strSql,strWhere),Params,dsRet);				
				return dsRet;			
			}			
			catch (Exception ex)			
			{				
				throw new LogonException(ex.Message,ex);			
			}		
		}
		#region
		public DataSet GetApproPathInfo(DateTime start,DateTime end)
		{
			// Selects first-page records admitted in the range whose diagnosis code is one of the
			// ICDCODE values in CP_CONDITIONINFO. The office id is found by matching the office
			// name to ENTERHOSOFFICE. The parameter name here must stay spelled exactly as in the
			// Param.Add call below.
			string strSql="select INHOSID,CURRENTINHOSMARK,INHOSDIAGNOSENO,t.OFFICEID \r\n                            from E_PATHOLOGICALFIRSTPAGE e,T_OFFICE t\r\n                            where t.OFFICE = e.ENTERHOSOFFICE and ENTERHOSDATE between @STARTITME and @ENDTIME \r\n                            AND E.INHOSDIAGNOSENO IN (select ICDCODE From CP_CONDITIONINFO);";			
			try			
			{
				System.Data.DataSet dsRet=new DataSet();				
				QueryParameterCollection Param=new QueryParameterCollection();				
				Param.Add("@STARTITME",start);				
				Param.Add("@ENDTIME",end);				
				_dataAccess.ExecuteDataset(strSql,Param,dsRet);				
				return dsRet;			
			}			
			catch (Exception ex)			
			{				
				throw new LogonException(ex.Message,ex);			
			}		
		}
		public int[] GetCPYears()		
		{			
			// Grouping by year gives one row per distinct year. With no ORDER BY, the order of the
			// returned years is whatever the database yields.
			string strSql="select  year(INTOPATHTIME) as YEAR\r\n                        from \r\n                        CP_PATIENTSCLINICAL  group by year(INTOPATHTIME)";			
			try			
			{				
				System.Collections.Generic.List<int> years=new System.Collections.Generic.List<int>();				
				using (IDataReader reader=_dataAccess.ExecuteReader(strSql))
				{
					while (reader.Read())
					{
						// The value is read as text and parsed. A year that is not a parseable
						// integer throws here, and the catch below turns that into LogonException.
						years.Add(int.Parse(reader[0].ToString()));
					}
				}
				return years.ToArray();			
			}			
			catch (Exception ex)			
			{				
				throw new LogonException(ex.Message,ex);			
			}		
		}		
		#endregion	
	}
}
