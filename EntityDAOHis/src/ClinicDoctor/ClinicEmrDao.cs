/*
 * Moves clinic EMR records between ADO.NET DataSets and the CLINICEMR table, and runs read-only
 * report queries for quality-control screens. Every method goes through the IDataAccess object
 * held in the data field. Writes hand each DataRow, with a SqlStruct holding SQL text and
 * parameter-to-column pairs, to ExecuteNonQuery. Reads fill a DataSet through ExecuteDataset with
 * a QueryParameterCollection. Write methods expect their rows in a table named CLINICEMR. Any
 * exception raised inside a method's try block is rethrown as LogonException, carrying the
 * original message and inner exception.
 */
using System;
using System.Data;
using EntityData.His.ClinicDoctor;
using Sylatro.Framework;
using Sylatro.Data;

namespace EntityDAO.His.ClinicDoctor
{
	/// <summary>
	/// Holds no state but the data access object, so one instance can serve successive calls as
	/// long as data has been set.
	/// </summary>
	public class ClinicEmrDAO:IEntityDAO
	{
		/// <summary>
		/// Set only by the IDataAccess constructor. With the parameterless constructor it stays
		/// null, so each method fails at its first data call inside the try block and surfaces as
		/// LogonException.
		/// </summary>
		private IDataAccess data;

		public ClinicEmrDAO()
		{
		}
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="data">数据库访问对象</param>
		public ClinicEmrDAO(IDataAccess data)
		{
			this.data=data;
		}
			
		/// <summary>
		/// 插入
		/// </summary>
		/// <param name="entityData">ClinicEmrData</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				// One SqlStruct is built before the loop and reused for every row, because the SQL
				// and parameter pairs are the same for each insert.
				SqlStruct sqlstruct = new SqlStruct();
                sqlstruct.SqlString = "INSERT INTO CLINICEMR (EMRID,REGISTERID,DIAGNOSEID,EMRFILEPATH,CREATEDOCTORID,CREATETIME,EMRSTATE,PADNAME,COORDINATORID) values (@EMRID,@REGISTERID,@DIAGNOSEID,@EMRFILEPATH,@CREATEDOCTORID,@CREATETIME,@EMRSTATE,@PADNAME,@COORDINATORID)";
				// Each ParamField pairs a SQL parameter name with a column name. The list must
				// name every parameter used in the INSERT text, so adding a column means editing
				// both.
				sqlstruct.ParamFields=new ParamField[]{
														  new ParamField("@EMRID","EMRID"),
														  new ParamField("@REGISTERID","REGISTERID"),
														  new ParamField("@DIAGNOSEID","DIAGNOSEID"),
														  new ParamField("@EMRFILEPATH","EMRFILEPATH"),
														  new ParamField("@CREATEDOCTORID","CREATEDOCTORID"),
														  new ParamField("@CREATETIME","CREATETIME"),
														  new ParamField("@EMRSTATE","EMRSTATE"),
														  new ParamField("@PADNAME","PADNAME"),
                                                          new ParamField("@COORDINATORID","COORDINATORID")
													  };
				// Every row of the CLINICEMR table is inserted whatever its RowState. If the
				// DataSet has no table of that name, the indexer returns null and the loop throws.
				// No transaction is opened here, so rows sent before a failing one are not undone
				// by this method.
				foreach(DataRow dr in entityData.Tables["CLINICEMR"].Rows)
				{
					data.ExecuteNonQuery(dr,sqlstruct);
				} 
			}
			catch(Exception e)
			{
				// Wrapping keeps e as the inner exception, so the database error is still
				// reachable by callers that catch LogonException.
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="entityData">ClinicEmrData</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlstruct = new SqlStruct();
				// GetChanges returns a copy holding only the changed rows, so updates go through
				// that copy and the caller's DataSet keeps its row states; with no pending changes
				// it returns null and there is nothing to save.
				DataSet changes=entityData.GetChanges();
				if(changes==null)
					return;
				// Rows that were Unchanged in entityData are absent from the copy, so only changed
				// rows reach the switch. A row state outside the three cases below is ignored.
				foreach(DataRow dr in changes.Tables["CLINICEMR"].Rows)
				{
					// AcceptChanges is never called on entityData, so after the loop its rows keep
					// their Added, Modified and Deleted states. Passing the same DataSet again
					// sends the same statements again.
					switch(dr.RowState)
					{
						// Added rows get the same INSERT and parameter list as insertEntity, so a
						// change to the column list must be made in both places.
						case DataRowState.Added:
                            sqlstruct.SqlString = "INSERT INTO CLINICEMR (EMRID,REGISTERID,DIAGNOSEID,EMRFILEPATH,CREATEDOCTORID,CREATETIME,EMRSTATE,PADNAME,COORDINATORID) values (@EMRID,@REGISTERID,@DIAGNOSEID,@EMRFILEPATH,@CREATEDOCTORID,@CREATETIME,@EMRSTATE,@PADNAME,@COORDINATORID)";
							sqlstruct.ParamFields=new ParamField[]{
																	  new ParamField("@EMRID","EMRID"),
																	  new ParamField("@REGISTERID","REGISTERID"),
																	  new ParamField("@DIAGNOSEID","DIAGNOSEID"),
																	  new ParamField("@EMRFILEPATH","EMRFILEPATH"),
																	  new ParamField("@CREATEDOCTORID","CREATEDOCTORID"),
																	  new ParamField("@CREATETIME","CREATETIME"),
																	  new ParamField("@EMRSTATE","EMRSTATE"),
																	  new ParamField("@PADNAME","PADNAME"),
                                                                      new ParamField("@COORDINATORID","COORDINATORID")
																  };
							data.ExecuteNonQuery(dr,sqlstruct);
							break;
						case DataRowState.Deleted:
							sqlstruct.SqlString = "DELETE CLINICEMR WHERE EMRID=@EMRID";
							sqlstruct.ParamFields=new ParamField[]{
																	  new ParamField("@EMRID","EMRID")
																  };
							// Reading the current values of a Deleted row throws. RejectChanges
							// restores the copied row to Unchanged with its original values, so
							// EMRID can be bound for the DELETE. It must run before
							// ExecuteNonQuery, and it touches only the copy, not the caller's
							// DataSet.
							dr.RejectChanges();				
							data.ExecuteNonQuery(dr,sqlstruct);
							break;
						case DataRowState.Modified:
                            // EMRID appears only in the WHERE clause, so the key itself is never
                            // rewritten. Every other column, PADNAME and COORDINATORID included,
                            // is overwritten with the row's values.
                            sqlstruct.SqlString = "UPDATE CLINICEMR SET REGISTERID=@REGISTERID,DIAGNOSEID=@DIAGNOSEID,EMRFILEPATH=@EMRFILEPATH,CREATEDOCTORID=@CREATEDOCTORID,CREATETIME=@CREATETIME,EMRSTATE=@EMRSTATE,PADNAME=@PADNAME,COORDINATORID=@COORDINATORID WHERE EMRID=@EMRID";
							sqlstruct.ParamFields=new ParamField[]{
																	  new ParamField("@REGISTERID","REGISTERID"),
																	  new ParamField("@DIAGNOSEID","DIAGNOSEID"),
																	  new ParamField("@EMRFILEPATH","EMRFILEPATH"),
																	  new ParamField("@CREATEDOCTORID","CREATEDOCTORID"),
																	  new ParamField("@CREATETIME","CREATETIME"),
																	  new ParamField("@EMRSTATE","EMRSTATE"),
																	  new ParamField("@EMRID","EMRID"),
																	  new ParamField("@PADNAME","PADNAME"),
                                                                      new ParamField("@COORDINATORID","COORDINATORID")
																  };
							data.ExecuteNonQuery(dr,sqlstruct);
							break;
					}
				}
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}		
		}

		/// <summary>
		///删除
		/// </summary>
		/// <param name="entityData">ClinicEmrData</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlstruct = new SqlStruct();		
				sqlstruct.SqlString = "DELETE CLINICEMR WHERE EMRID=@EMRID";
				sqlstruct.ParamFields=new ParamField[]{
														  new ParamField("@EMRID","EMRID")
													  };
				// RowState is not checked: every row in the table is deleted by its EMRID value,
				// so pass only rows meant for removal.
				foreach(DataRow dr in entityData.Tables["CLINICEMR"].Rows)
				{
					data.ExecuteNonQuery(dr,sqlstruct);
				}
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 按主键查询
		/// </summary>
		/// <param name="strKeyValue">主键</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sqlstruct = new SqlStruct();	
				string strSQL = "";
				QueryParameterCollection pc;
                ClinicEmrData domainData = new ClinicEmrData();
                
				// The select list leaves out PADNAME, so rows read here carry no value for that
				// column even though the writes store it.
				strSQL="SELECT CLINICEMR.EMRID,CLINICEMR.REGISTERID,CLINICEMR.DIAGNOSEID,CLINICEMR.EMRFILEPATH,CLINICEMR.CREATEDOCTORID,CLINICEMR.CREATETIME,CLINICEMR.EMRSTATE,CLINICEMR.COORDINATORID from CLINICEMR WHERE EMRID=@EMRID";	
				pc = new QueryParameterCollection(1);
				// The key is added to the parameter collection exactly as the object received.
				pc.Add("@EMRID",strKeyValue);
				// Results fill the CLINICEMR table of a fresh ClinicEmrData, the same table name
				// the write methods look up.
				data.ExecuteDataset(strSQL,pc,domainData,"CLINICEMR");
				return domainData;
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
        /// <summary>
        /// A string argument binds to this overload rather than the object one at compile time. The
        /// query and the result are identical.
        /// </summary>
        public DataSet FindByPrimaryKey(string KeyValue)
        {
            try
            {
                SqlStruct sqlstruct = new SqlStruct();
                string strSQL = "";
                QueryParameterCollection pc;
                ClinicEmrData domainData = new ClinicEmrData();
                strSQL = "SELECT CLINICEMR.EMRID,CLINICEMR.REGISTERID,CLINICEMR.DIAGNOSEID,CLINICEMR.EMRFILEPATH,CLINICEMR.CREATEDOCTORID,CLINICEMR.CREATETIME,CLINICEMR.EMRSTATE,CLINICEMR.COORDINATORID from CLINICEMR WHERE EMRID=@EMRID";
                pc = new QueryParameterCollection(1);
                pc.Add("@EMRID", KeyValue);
                data.ExecuteDataset(strSQL, pc, domainData, "CLINICEMR");
                return domainData;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据CoordinatorId查找电子病历
        /// </summary>
        /// <param name="strCoordinatorId"></param>
        /// <returns></returns>
        public DataSet FindByRegisterID(string strCoordinatorId)
        {
            try
            {
                SqlStruct sqlstruct = new SqlStruct();
                string strSQL = "";
                QueryParameterCollection pc;
                ClinicEmrData domainData = new ClinicEmrData();

                // Despite the method name, rows are filtered by COORDINATORID. The inner join with
                // T_USERS adds the creating doctor's USERNAME and drops any record whose
                // CREATEDOCTORID has no matching USERID.
                strSQL = " SELECT C.*,U.USERNAME FROM CLINICEMR  C,T_USERS U  WHERE  C.CREATEDOCTORID= U.USERID  AND COORDINATORID=@COORDINATORID ";
                pc = new QueryParameterCollection(1);
                pc.Add("@COORDINATORID", strCoordinatorId);
                data.ExecuteDataset(strSQL, pc, domainData, "CLINICEMR");
                return domainData;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e); ;
            }
        }

		/// <summary>
		/// 按日期查询病历记录
		/// </summary>
		/// <returns>病历记录集</returns>
		public DataSet FindCompletedEmr(string strDay)
		{
			try
			{
				SqlStruct sqlstruct = new SqlStruct();
				string sqlstr="";
                QueryParameterCollection pc;
				ClinicEmrData domainData = new ClinicEmrData();
                // DATE() drops the time part, so every record created on that calendar day
                // matches, whatever its EMRSTATE. strDay is sent as a string parameter.
                sqlstr = "SELECT * FROM CLINICEMR WHERE DATE(CLINICEMR.CREATETIME)=@CREATETIME";
                pc = new QueryParameterCollection(1);
                pc.Add("@CREATETIME", strDay);
                data.ExecuteDataset(sqlstr, pc, domainData, "CLINICEMR");
				return domainData;
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

        public DataSet FindClinicEmrQC(string dateStart, string dateEnd, string Officeid, string DoctorID, string PatientName, int pageBegin, int pageEnd)
        {
            try
            {
                 // The returned DataSet holds two tables: ClinicEmrInfo with one page of rows, and
                 // count with the total in column num.
                 DataSet dataset = new DataSet();
                // rownumber() numbers the grouped rows newest VISITTIME first, and the outer query
                // keeps rn from pageBegin to pageEnd inclusive; for example, pageBegin 11 and
                // pageEnd 20 return the eleventh to twentieth visits. The WHERE conditions on
                // B.VISITTIME and A.PATIENTNAME make those LEFT JOINs act as inner ones, so visits
                // without a brief EMR or a patient name are dropped.
                string strSQL = @"SELECT * FROM (SELECT A.PATIENTNAME,A.SEX,A.AGE,A.AGEUNIT,A.IDENTITYCARD,B.CASEINCHIEF,B.EMRCONTENT,B.PHYSICAL,B.DIAGRESULT,B.NOTICE ,B.REGISTERID,O.OFFICE,B.VISITTIME,U.USERNAME,ROUND(SUM(M.UNITPRICE*M.AMOUNT),2) AS MONEY,S.CHARGEKIND,D.CONTAGION,F.COORDINATORID,F.DIAGNOSEID,
                                CASE QC.STATE WHEN 0 THEN '不合格' WHEN 1 THEN '合格' END  AS STATE ,rownumber() over(order by B.VISITTIME desc) as rn
                                FROM  F_SCHEDUL AS F
								LEFT JOIN T_PATIENT_INFO AS A ON A.DIAGNOSEID = F.DIAGNOSEID 
	                            LEFT  JOIN CLINICBRIEFEMR AS B ON F.DIAGNOSEID = B.DIAGNOSEID AND F.REGISTERID = B.REGISTERID	                                  
	                            LEFT JOIN T_OFFICE AS O ON B.VISITOFFICE = O.OFFICEID 
	                            LEFT  JOIN T_USERS AS U ON B.VISITDOCTOR = U.USERID 
	                            LEFT JOIN CLINICPHYSICIANRECIPE AS M ON F.DIAGNOSEID = M.DIAGNOSEID AND M.REGISTERID = F.REGISTERID
	                            LEFT JOIN S_CHARGE_KIND AS S ON A.SICKTYPE = S.CHARGEKINDID                          
                                LEFT JOIN  F_DIAGNOSE AS D ON F.REGISTERID = D.REGISTERID
                                 LEFT JOIN C_CLINICEMRQC_RECORD AS QC ON QC.DIAGNOSEID = F.DIAGNOSEID AND QC.REGISTERID = F.REGISTERID  
                                WHERE  B.VISITTIME  BETWEEN  @DATESTART  AND  @DATEEND AND A.PATIENTNAME <> '' AND A.PATIENTNAME IS NOT NULL AND F.QUEUESTATE ='完成'  ";
                // Optional filters are appended only for non-empty arguments. The count query
                // below repeats the same checks so both queries cover the same rows.
                if (!string.IsNullOrEmpty(Officeid))
                    strSQL += " AND F.OFFICEID = @OFFICEID  ";
                if (!string.IsNullOrEmpty(DoctorID))
                    strSQL += " AND F.DOCTORID =@DOCTORID  ";
                if (!string.IsNullOrEmpty(PatientName))
                    strSQL += " AND A.PATIENTNAME LIKE @PATIENTNAME ";
                // Grouping collapses a visit's recipe rows into one row, so MONEY is the sum of
                // UNITPRICE*AMOUNT rounded to two places. A QC.STATE other than 0 or 1, or no QC
                // record at all, yields NULL in STATE.
                strSQL += " GROUP BY \t A.PATIENTNAME,A.SEX,A.BIRTHDAY,A.AGE,A.AGEUNIT,A.IDENTITYCARD,B.CASEINCHIEF,B.EMRCONTENT,B.PHYSICAL,B.DIAGRESULT,B.NOTICE ,B.REGISTERID,O.OFFICE,B.VISITTIME,U.USERNAME,S.CHARGEKIND,D.CONTAGION,F.COORDINATORID,F.DIAGNOSEID,QC.STATE\t";
                strSQL += ") as tb where rn between @pageBegin and @pageEnd";
                // All seven parameters are added even when their filter was left out of the SQL.
                // The patient name is wrapped in % for a substring match, so an argument of ab
                // matches any name containing ab.
                QueryParameterCollection pc = new QueryParameterCollection();
                pc.Add("@DATESTART", dateStart);
                pc.Add("@DATEEND", dateEnd);
                pc.Add("@OFFICEID", Officeid);
                pc.Add("@DOCTORID", DoctorID);
                pc.Add("@PATIENTNAME", "%" + PatientName + "%");
                pc.Add("@pageBegin", pageBegin);
                pc.Add("@pageEnd", pageEnd);
                data.ExecuteDataset(strSQL, pc, dataset, "ClinicEmrInfo");
                // Counts the same grouped rows without the page limit, giving the total a pager
                // needs. Its text must be kept in step with strSQL, or the total will not match
                // the pages.
                string strSQL1 = @"SELECT count(*) as num FROM (SELECT A.PATIENTNAME,A.SEX,A.AGE,A.AGEUNIT,A.IDENTITYCARD,B.CASEINCHIEF,B.EMRCONTENT,B.PHYSICAL,B.DIAGRESULT,B.NOTICE ,B.REGISTERID,O.OFFICE,B.VISITTIME,U.USERNAME,ROUND(SUM(M.UNITPRICE*M.AMOUNT),2) AS MONEY,S.CHARGEKIND,D.CONTAGION,F.COORDINATORID,F.DIAGNOSEID,
                                CASE QC.STATE WHEN 0 THEN '不合格' WHEN 1 THEN '合格' END  AS STATE ,rownumber() over(order by B.VISITTIME desc) as rn
                                FROM  F_SCHEDUL AS F
								LEFT JOIN T_PATIENT_INFO AS A ON A.DIAGNOSEID = F.DIAGNOSEID 
	                            LEFT  JOIN CLINICBRIEFEMR AS B ON F.DIAGNOSEID = B.DIAGNOSEID AND F.REGISTERID = B.REGISTERID	                                  
	                            LEFT JOIN T_OFFICE AS O ON B.VISITOFFICE = O.OFFICEID 
	                            LEFT  JOIN T_USERS AS U ON B.VISITDOCTOR = U.USERID 
	                            LEFT JOIN CLINICPHYSICIANRECIPE AS M ON F.DIAGNOSEID = M.DIAGNOSEID AND M.REGISTERID = F.REGISTERID
	                            LEFT JOIN S_CHARGE_KIND AS S ON A.SICKTYPE = S.CHARGEKINDID                          
                                LEFT JOIN  F_DIAGNOSE AS D ON F.REGISTERID = D.REGISTERID
                                 LEFT JOIN C_CLINICEMRQC_RECORD AS QC ON QC.DIAGNOSEID = F.DIAGNOSEID AND QC.REGISTERID = F.REGISTERID  
                                WHERE  B.VISITTIME  BETWEEN  @DATESTART  AND  @DATEEND AND A.PATIENTNAME <> '' AND A.PATIENTNAME IS NOT NULL  AND F.QUEUESTATE ='完成'";
                if (!string.IsNullOrEmpty(Officeid))
                    strSQL1 += " AND F.OFFICEID = @OFFICEID  ";
                if (!string.IsNullOrEmpty(DoctorID))
                    strSQL1 += " AND F.DOCTORID =@DOCTORID  ";
                if (!string.IsNullOrEmpty(PatientName))
                    strSQL1 += " AND A.PATIENTNAME LIKE @PATIENTNAME ";
                strSQL1 += " GROUP BY \t A.PATIENTNAME,A.SEX,A.BIRTHDAY,A.AGE,A.AGEUNIT,A.IDENTITYCARD,B.CASEINCHIEF,B.EMRCONTENT,B.PHYSICAL,B.DIAGRESULT,B.NOTICE ,B.REGISTERID,O.OFFICE,B.VISITTIME,U.USERNAME,S.CHARGEKIND,D.CONTAGION,F.COORDINATORID,F.DIAGNOSEID,QC.STATE\t";
                strSQL1 += ") as tb ";
                // Reuses pc, so the paging parameters are sent even though this query has no rn
                // condition.
                data.ExecuteDataset(strSQL1, pc, dataset, "count");
                return dataset;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        public DataSet FindClinicEmrQC(string doctorid)
        {
            // The two queries differ only in the CHECKSTATE test: = 1 fills the checked table and
            // <> 1 the unchecked one. A NULL CHECKSTATE satisfies neither, so such detail rows
            // appear in no table. Every row gets a constant CHECKED of 0. The inner joins drop
            // details lacking a record, patient, brief EMR or visiting doctor.
            string strSQL = 
                "SELECT A.*,B.PATIENTNAME,U.USERNAME AS DOCTOR,CASE A.CHECKSTATE WHEN 0 THEN '未确认' WHEN 1 THEN '确认' END AS CHECKSTATES,0 AS CHECKED\r\n                            FROM C_CLINICEMRQC_DETAIL AS A \r\n                            JOIN C_CLINICEMRQC_RECORD AS R ON A.RECORDID = R.RECORDID\r\n                            JOIN T_PATIENT_INFO AS B ON R.DIAGNOSEID = B.DIAGNOSEID\r\n                            JOIN CLINICBRIEFEMR AS E ON R.DIAGNOSEID = E.DIAGNOSEID AND R.REGISTERID = E.REGISTERID\r\n                            JOIN T_USERS AS U ON U.USERID = E.VISITDOCTOR\r\n                            WHERE E.VISITDOCTOR =@doctorid and checkstate =1";
            string strSQL1 =
                "SELECT A.*,B.PATIENTNAME,U.USERNAME AS DOCTOR,CASE A.CHECKSTATE WHEN 0 THEN '未确认' WHEN 1 THEN '确认' END AS CHECKSTATES,0 AS CHECKED\r\n                            FROM C_CLINICEMRQC_DETAIL AS A \r\n                            JOIN C_CLINICEMRQC_RECORD AS R ON A.RECORDID = R.RECORDID\r\n                            JOIN T_PATIENT_INFO AS B ON R.DIAGNOSEID = B.DIAGNOSEID\r\n                            JOIN CLINICBRIEFEMR AS E ON R.DIAGNOSEID = E.DIAGNOSEID AND R.REGISTERID = E.REGISTERID\r\n                            JOIN T_USERS AS U ON U.USERID = E.VISITDOCTOR\r\n                            WHERE E.VISITDOCTOR =@doctorid and checkstate <> 1";
            try
            {
                QueryParameterCollection pc = new QueryParameterCollection();
                pc.Add("@doctorid", doctorid);
                DataSet ds = new DataSet();
                data.ExecuteDataset(strSQL, pc,ds, "checked");
                // Both fills share one parameter collection and one DataSet, adding the tables
                // checked and unchecked in that order.
                data.ExecuteDataset(strSQL1, pc, ds, "unchecked");
                return ds;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        public DataSet FindClinicEmrQC(string Diagnoseid, string Registerid)
        {
            // Same visit report as the paged overload, but filtered by F.DIAGNOSEID alone.
            // Registerid is not added to the SQL, so every completed visit under that DIAGNOSEID
            // comes back, one row per group. rn is computed but not filtered on, so all rows are
            // returned.
            string strSQL = @"SELECT A.PATIENTNAME,A.SEX,A.AGE,A.AGEUNIT,A.IDENTITYCARD,B.CASEINCHIEF,B.EMRCONTENT,B.PHYSICAL,B.DIAGRESULT,B.NOTICE ,B.REGISTERID,O.OFFICE,B.VISITTIME,U.USERNAME,ROUND(SUM(M.UNITPRICE*M.AMOUNT),2) AS MONEY,S.CHARGEKIND,D.CONTAGION,F.COORDINATORID,F.DIAGNOSEID,
                                CASE QC.STATE WHEN 0 THEN '不合格' WHEN 1 THEN '合格' END  AS STATE ,rownumber() over(order by B.VISITTIME desc) as rn
                                FROM  F_SCHEDUL AS F
								LEFT JOIN T_PATIENT_INFO AS A ON A.DIAGNOSEID = F.DIAGNOSEID 
	                            LEFT  JOIN CLINICBRIEFEMR AS B ON F.DIAGNOSEID = B.DIAGNOSEID AND F.REGISTERID = B.REGISTERID	                                  
	                            LEFT JOIN T_OFFICE AS O ON B.VISITOFFICE = O.OFFICEID 
	                            LEFT  JOIN T_USERS AS U ON B.VISITDOCTOR = U.USERID 
	                            LEFT JOIN CLINICPHYSICIANRECIPE AS M ON F.DIAGNOSEID = M.DIAGNOSEID AND M.REGISTERID = F.REGISTERID
	                            LEFT JOIN S_CHARGE_KIND AS S ON A.SICKTYPE = S.CHARGEKINDID                          
                                LEFT JOIN  F_DIAGNOSE AS D ON F.REGISTERID = D.REGISTERID
                                 LEFT JOIN C_CLINICEMRQC_RECORD AS QC ON QC.DIAGNOSEID = F.DIAGNOSEID AND QC.REGISTERID = F.REGISTERID  
                                WHERE  F.DIAGNOSEID =@Diagnoseid  AND F.QUEUESTATE ='完成' 
                                        GROUP BY 	 A.PATIENTNAME,A.SEX,A.BIRTHDAY,A.AGE,A.AGEUNIT,A.IDENTITYCARD,B.CASEINCHIEF,B.EMRCONTENT,B.PHYSICAL,B.DIAGRESULT,B.NOTICE ,B.REGISTERID,O.OFFICE,B.VISITTIME,U.USERNAME,S.CHARGEKIND,D.CONTAGION,F.COORDINATORID,F.DIAGNOSEID,QC.STATE	";
            try
            {
                QueryParameterCollection pc = new QueryParameterCollection();
                pc.Add("@Diagnoseid", Diagnoseid);
                DataSet ds = new DataSet();
                // No table name is given, so the result table is named by ExecuteDataset rather
                // than by this method.
                data.ExecuteDataset(strSQL, pc, ds);
                return ds;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
	}
}
