/*
 * Stores and reads clinic check requisition and report rows through the injected IDataAccess,
 * which receives either a SqlStruct (SQL text plus ParamField pairs, each pairing a placeholder
 * with a column name) together with one DataRow, or SQL text with a QueryParameterCollection and a
 * DataSet to fill. insertEntity, updateEntity and deleteEntity walk the rows of the table named
 * CLINICCHECKREQUISITIONREPORT and run one statement per row. The key lookups fill a new
 * ClinicCheckRequisitionReportData; the remaining searches join patient and office tables or
 * filter on other columns. Every method uses the data field, so the instance must be built with
 * the constructor that takes IDataAccess.
 */
using System;
using Sylatro.Data;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.ClinicDoctor;


namespace EntityDAO.His.ClinicDoctor
{
	/// <summary>
	/// Data access for CLINICCHECKREQUISITIONREPORT rows. A row is keyed by the pair BILLID and
	/// CHECKTYPE, and every write and the two-value key lookup match on both columns; the
	/// single-value key lookup matches BILLID alone.
	/// </summary>
	public class ClinicCheckRequisitionReportDAO :  IEntityDAO
	{
		#region 构造拎
		/// <summary>
		/// Set only by the constructor that takes IDataAccess; every method below dereferences it
		/// without a check.
		/// </summary>
		private IDataAccess data;
		/// <summary>
		/// Leaves data null, so calling any data method on an instance built this way fails at its
		/// first use of data.
		/// </summary>
		public ClinicCheckRequisitionReportDAO()
		{
		}

		public ClinicCheckRequisitionReportDAO(IDataAccess data)
		{
			this.data = data;
		}
		#endregion 构造拎

		#region IEntityDAO 成员

		/// <summary>
		/// Runs one INSERT for every row in the CLINICCHECKREQUISITIONREPORT table, whatever its
		/// RowState, reusing one SqlStruct for all rows. If that table is absent, the Tables lookup
		/// yields null and reading Rows throws, which ends up wrapped in LogonException.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
 

				sqlStruct.SqlString = "INSERT INTO CLINICCHECKREQUISITIONREPORT (BILLID,CHECKTYPE,CLINICRECIPEID,DIAGNOSEID,REGISTERID,COMPAGESID,COMPAGESMARKER,SUMMARY,EXECOFFICEID,REQUISITIONDOCTORID,REQUISITIONTIME,DETAILACCOUNTID,CHECKFLAG,CHECKITEMID,CHECKITEM,CHECKITEMNAME,FILEPATH,REPORTDOCTORID,REPORTTIME,CHARGEFLAG,RESULTONE,RESULTTWO,CHECKONE,CHECKTWO) values (@BILLID,@CHECKTYPE,@CLINICRECIPEID,@DIAGNOSEID,@REGISTERID,@COMPAGESID,@COMPAGESMARKER,@SUMMARY,@EXECOFFICEID,@REQUISITIONDOCTORID,@REQUISITIONTIME,@DETAILACCOUNTID,@CHECKFLAG,@CHECKITEMID,@CHECKITEM,@CHECKITEMNAME,@FILEPATH,@REPORTDOCTORID,@REPORTTIME,@CHARGEFLAG,@RESULTONE,@RESULTTWO,@CHECKONE,@CHECKTWO)";
				// Twenty-four entries, one per listed column, in the same order as the column list
				// and the values list.
				sqlStruct.ParamFields = new ParamField[24];

				sqlStruct.ParamFields[0] = new ParamField("@BILLID", "BILLID");
                sqlStruct.ParamFields[1] = new ParamField("@CHECKTYPE", "CHECKTYPE");
				sqlStruct.ParamFields[2] = new ParamField("@CLINICRECIPEID", "CLINICRECIPEID");
				sqlStruct.ParamFields[3] = new ParamField("@DIAGNOSEID", "DIAGNOSEID");
				sqlStruct.ParamFields[4] = new ParamField("@REGISTERID", "REGISTERID");
				sqlStruct.ParamFields[5] = new ParamField("@COMPAGESID", "COMPAGESID");
				sqlStruct.ParamFields[6] = new ParamField("@COMPAGESMARKER", "COMPAGESMARKER");
				sqlStruct.ParamFields[7] = new ParamField("@SUMMARY", "SUMMARY");
				sqlStruct.ParamFields[8] = new ParamField("@EXECOFFICEID", "EXECOFFICEID");
				sqlStruct.ParamFields[9] = new ParamField("@REQUISITIONDOCTORID", "REQUISITIONDOCTORID");
				sqlStruct.ParamFields[10] = new ParamField("@REQUISITIONTIME", "REQUISITIONTIME");
				sqlStruct.ParamFields[11] = new ParamField("@DETAILACCOUNTID", "DETAILACCOUNTID");
				sqlStruct.ParamFields[12] = new ParamField("@CHECKFLAG", "CHECKFLAG");
				sqlStruct.ParamFields[13] = new ParamField("@CHECKITEMID", "CHECKITEMID");
				sqlStruct.ParamFields[14] = new ParamField("@CHECKITEM", "CHECKITEM");
				sqlStruct.ParamFields[15] = new ParamField("@CHECKITEMNAME", "CHECKITEMNAME");
				sqlStruct.ParamFields[16] = new ParamField("@FILEPATH", "FILEPATH");
				sqlStruct.ParamFields[17] = new ParamField("@REPORTDOCTORID", "REPORTDOCTORID");
				sqlStruct.ParamFields[18] = new ParamField("@REPORTTIME", "REPORTTIME");
				sqlStruct.ParamFields[19] = new ParamField("@CHARGEFLAG", "CHARGEFLAG");
				sqlStruct.ParamFields[20] = new ParamField("@RESULTONE", "RESULTONE");
				sqlStruct.ParamFields[21] = new ParamField("@RESULTTWO", "RESULTTWO");
				sqlStruct.ParamFields[22] = new ParamField("@CHECKONE", "CHECKONE");
				sqlStruct.ParamFields[23] = new ParamField("@CHECKTWO", "CHECKTWO");

                // A failing row stops the loop; rows before it have already been sent to
                // ExecuteNonQuery.
                foreach (DataRow row in 
					entityData.Tables["CLINICCHECKREQUISITIONREPORT"].Rows)
				{
					data.ExecuteNonQuery(row, sqlStruct);
				}

			}
			catch(Exception ex)
			{
				// Any failure, including a missing table, is rethrown as LogonException carrying
				// the original message and the original exception as inner exception.
				throw new LogonException(ex.Message, ex);
			}
		}


		/// <summary>
		/// Writes only pending changes: each changed row is turned into an INSERT, DELETE or UPDATE
		/// according to its RowState. The single SqlStruct is reused, with SqlString and
		/// ParamFields replaced in each case before execution.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{ 
				SqlStruct sqlStruct = new SqlStruct();
				// GetChanges returns a copy holding only Added, Deleted and Modified rows; with no
				// pending changes it returns null and the method ends without touching the
				// database. Unchanged rows never reach the switch.
				DataSet changes = entityData.GetChanges();
				if (changes == null) return;
				foreach (DataRow row in 
					changes.Tables["CLINICCHECKREQUISITIONREPORT"].Rows)
				{
					switch (row.RowState)
					{
						case DataRowState.Added:
							sqlStruct.SqlString = "INSERT INTO CLINICCHECKREQUISITIONREPORT (BILLID,CHECKTYPE,CLINICRECIPEID,DIAGNOSEID,REGISTERID,COMPAGESID,COMPAGESMARKER,SUMMARY,EXECOFFICEID,REQUISITIONDOCTORID,REQUISITIONTIME,DETAILACCOUNTID,CHECKFLAG,CHECKITEMID,CHECKITEM,CHECKITEMNAME,FILEPATH,REPORTDOCTORID,REPORTTIME,CHARGEFLAG,RESULTONE,RESULTTWO,CHECKONE,CHECKTWO) values (@BILLID,@CHECKTYPE,@CLINICRECIPEID,@DIAGNOSEID,@REGISTERID,@COMPAGESID,@COMPAGESMARKER,@SUMMARY,@EXECOFFICEID,@REQUISITIONDOCTORID,@REQUISITIONTIME,@DETAILACCOUNTID,@CHECKFLAG,@CHECKITEMID,@CHECKITEM,@CHECKITEMNAME,@FILEPATH,@REPORTDOCTORID,@REPORTTIME,@CHARGEFLAG,@RESULTONE,@RESULTTWO,@CHECKONE,@CHECKTWO)";
							sqlStruct.ParamFields = new ParamField[24];
							sqlStruct.ParamFields[0] = new ParamField("@BILLID", "BILLID");
                            sqlStruct.ParamFields[1] = new ParamField("@CHECKTYPE", "CHECKTYPE");
							sqlStruct.ParamFields[2] = new ParamField("@CLINICRECIPEID", "CLINICRECIPEID");
							sqlStruct.ParamFields[3] = new ParamField("@DIAGNOSEID", "DIAGNOSEID");
							sqlStruct.ParamFields[4] = new ParamField("@REGISTERID", "REGISTERID");
							sqlStruct.ParamFields[5] = new ParamField("@COMPAGESID", "COMPAGESID");
							sqlStruct.ParamFields[6] = new ParamField("@COMPAGESMARKER", "COMPAGESMARKER");
							sqlStruct.ParamFields[7] = new ParamField("@SUMMARY", "SUMMARY");
							sqlStruct.ParamFields[8] = new ParamField("@EXECOFFICEID", "EXECOFFICEID");
							sqlStruct.ParamFields[9] = new ParamField("@REQUISITIONDOCTORID", "REQUISITIONDOCTORID");
							sqlStruct.ParamFields[10] = new ParamField("@REQUISITIONTIME", "REQUISITIONTIME");
							sqlStruct.ParamFields[11] = new ParamField("@DETAILACCOUNTID", "DETAILACCOUNTID");
							sqlStruct.ParamFields[12] = new ParamField("@CHECKFLAG", "CHECKFLAG");
							sqlStruct.ParamFields[13] = new ParamField("@CHECKITEMID", "CHECKITEMID");
							sqlStruct.ParamFields[14] = new ParamField("@CHECKITEM", "CHECKITEM");
							sqlStruct.ParamFields[15] = new ParamField("@CHECKITEMNAME", "CHECKITEMNAME");
							sqlStruct.ParamFields[16] = new ParamField("@FILEPATH", "FILEPATH");
							sqlStruct.ParamFields[17] = new ParamField("@REPORTDOCTORID", "REPORTDOCTORID");
							sqlStruct.ParamFields[18] = new ParamField("@REPORTTIME", "REPORTTIME");
							sqlStruct.ParamFields[19] = new ParamField("@CHARGEFLAG", "CHARGEFLAG");
							sqlStruct.ParamFields[20] = new ParamField("@RESULTONE", "RESULTONE");
							sqlStruct.ParamFields[21] = new ParamField("@RESULTTWO", "RESULTTWO");
							sqlStruct.ParamFields[22] = new ParamField("@CHECKONE", "CHECKONE");
							sqlStruct.ParamFields[23] = new ParamField("@CHECKTWO", "CHECKTWO");
							data.ExecuteNonQuery(row, sqlStruct);
							break;
						case DataRowState.Deleted:
                            sqlStruct.SqlString = "DELETE CLINICCHECKREQUISITIONREPORT WHERE BILLID=@BILLID AND CHECKTYPE=@CHECKTYPE";
							sqlStruct.ParamFields = new ParamField[2];
							sqlStruct.ParamFields[0] = new ParamField("@BILLID", "BILLID");
                            sqlStruct.ParamFields[1] = new ParamField("@CHECKTYPE", "CHECKTYPE");
							// Current values of a Deleted row cannot be read, so RejectChanges
							// restores its original values and makes BILLID and CHECKTYPE readable
							// for the WHERE clause. This happens on the copy from GetChanges, so
							// the caller's entityData still shows the row as deleted.
							row.RejectChanges();
							data.ExecuteNonQuery(row, sqlStruct);
							break;
						case DataRowState.Modified:
							// The SET list leaves out BILLID and CHECKTYPE; they appear only in
							// the WHERE clause, so this statement never changes a row's key.
							sqlStruct.SqlString = "UPDATE CLINICCHECKREQUISITIONREPORT SET CLINICRECIPEID=@CLINICRECIPEID,DIAGNOSEID=@DIAGNOSEID,REGISTERID=@REGISTERID,COMPAGESID=@COMPAGESID,COMPAGESMARKER=@COMPAGESMARKER,SUMMARY=@SUMMARY,EXECOFFICEID=@EXECOFFICEID,REQUISITIONDOCTORID=@REQUISITIONDOCTORID,REQUISITIONTIME=@REQUISITIONTIME,DETAILACCOUNTID=@DETAILACCOUNTID,CHECKFLAG=@CHECKFLAG,CHECKITEMID=@CHECKITEMID,CHECKITEM=@CHECKITEM,CHECKITEMNAME=@CHECKITEMNAME,FILEPATH=@FILEPATH,REPORTDOCTORID=@REPORTDOCTORID,REPORTTIME=@REPORTTIME,CHARGEFLAG=@CHARGEFLAG,RESULTONE=@RESULTONE,RESULTTWO=@RESULTTWO,CHECKONE=@CHECKONE,CHECKTWO=@CHECKTWO WHERE BILLID=@BILLID AND CHECKTYPE=@CHECKTYPE";
							sqlStruct.ParamFields = new ParamField[24];
							sqlStruct.ParamFields[0] = new ParamField("@CLINICRECIPEID", "CLINICRECIPEID");
							sqlStruct.ParamFields[1] = new ParamField("@DIAGNOSEID", "DIAGNOSEID");
							sqlStruct.ParamFields[2] = new ParamField("@REGISTERID", "REGISTERID");
							sqlStruct.ParamFields[3] = new ParamField("@COMPAGESID", "COMPAGESID");
							sqlStruct.ParamFields[4] = new ParamField("@COMPAGESMARKER", "COMPAGESMARKER");
							sqlStruct.ParamFields[5] = new ParamField("@SUMMARY", "SUMMARY");
							sqlStruct.ParamFields[6] = new ParamField("@EXECOFFICEID", "EXECOFFICEID");
							sqlStruct.ParamFields[7] = new ParamField("@REQUISITIONDOCTORID", "REQUISITIONDOCTORID");
							sqlStruct.ParamFields[8] = new ParamField("@REQUISITIONTIME", "REQUISITIONTIME");
							sqlStruct.ParamFields[9] = new ParamField("@DETAILACCOUNTID", "DETAILACCOUNTID");
							sqlStruct.ParamFields[10] = new ParamField("@CHECKFLAG", "CHECKFLAG");
							sqlStruct.ParamFields[11] = new ParamField("@CHECKITEMID", "CHECKITEMID");
							sqlStruct.ParamFields[12] = new ParamField("@CHECKITEM", "CHECKITEM");
							sqlStruct.ParamFields[13] = new ParamField("@CHECKITEMNAME", "CHECKITEMNAME");
							sqlStruct.ParamFields[14] = new ParamField("@FILEPATH", "FILEPATH");
							sqlStruct.ParamFields[15] = new ParamField("@REPORTDOCTORID", "REPORTDOCTORID");
							sqlStruct.ParamFields[16] = new ParamField("@REPORTTIME", "REPORTTIME");
							sqlStruct.ParamFields[17] = new ParamField("@CHARGEFLAG", "CHARGEFLAG");
							sqlStruct.ParamFields[18] = new ParamField("@RESULTONE", "RESULTONE");
							sqlStruct.ParamFields[19] = new ParamField("@RESULTTWO", "RESULTTWO");
							sqlStruct.ParamFields[20] = new ParamField("@CHECKONE", "CHECKONE");
							sqlStruct.ParamFields[21] = new ParamField("@CHECKTWO", "CHECKTWO");
							// The two key parameters come last, after the twenty-two SET columns,
							// matching their order of appearance in the statement text.
							sqlStruct.ParamFields[22] = new ParamField("@BILLID", "BILLID");
                            sqlStruct.ParamFields[23] = new ParamField("@CHECKTYPE", "CHECKTYPE");
							data.ExecuteNonQuery(row, sqlStruct);
							break;
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Deletes, by BILLID and CHECKTYPE, every row in the passed table, whatever its RowState.
		/// Unlike updateEntity, it does not call RejectChanges first, so rows are passed to
		/// ExecuteNonQuery as given.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				sqlStruct.SqlString = "DELETE CLINICCHECKREQUISITIONREPORT WHERE BILLID=@BILLID AND CHECKTYPE=@CHECKTYPE";
				sqlStruct.ParamFields = new ParamField[2];
				sqlStruct.ParamFields[0] = new ParamField("@BILLID", "BILLID");
				sqlStruct.ParamFields[1] = new ParamField("@CHECKTYPE", "CHECKTYPE");
				foreach (DataRow row in 
					entityData.Tables["CLINICCHECKREQUISITIONREPORT"].Rows)
				{
					data.ExecuteNonQuery(row, sqlStruct);
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Matches BILLID only, so one call can return several rows, one for each CHECKTYPE stored
		/// under that bill. Results go into the typed dataset's CLINICCHECKREQUISITIONREPORT table;
		/// when nothing matches, no rows are added.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();

				string strSQL = "";  
				strSQL = "SELECT CLINICCHECKREQUISITIONREPORT.BILLID,CLINICCHECKREQUISITIONREPORT.CHECKTYPE,CLINICCHECKREQUISITIONREPORT.CLINICRECIPEID,CLINICCHECKREQUISITIONREPORT.DIAGNOSEID,CLINICCHECKREQUISITIONREPORT.REGISTERID,CLINICCHECKREQUISITIONREPORT.COMPAGESID,CLINICCHECKREQUISITIONREPORT.COMPAGESMARKER,CLINICCHECKREQUISITIONREPORT.SUMMARY,CLINICCHECKREQUISITIONREPORT.EXECOFFICEID,CLINICCHECKREQUISITIONREPORT.REQUISITIONDOCTORID,CLINICCHECKREQUISITIONREPORT.REQUISITIONTIME,CLINICCHECKREQUISITIONREPORT.DETAILACCOUNTID,CLINICCHECKREQUISITIONREPORT.CHECKFLAG,CLINICCHECKREQUISITIONREPORT.CHECKITEMID,CLINICCHECKREQUISITIONREPORT.CHECKITEM,CLINICCHECKREQUISITIONREPORT.CHECKITEMNAME,CLINICCHECKREQUISITIONREPORT.FILEPATH,CLINICCHECKREQUISITIONREPORT.REPORTDOCTORID,CLINICCHECKREQUISITIONREPORT.REPORTTIME,CLINICCHECKREQUISITIONREPORT.CHARGEFLAG,CLINICCHECKREQUISITIONREPORT.RESULTONE,CLINICCHECKREQUISITIONREPORT.RESULTTWO,CLINICCHECKREQUISITIONREPORT.CHECKONE,CLINICCHECKREQUISITIONREPORT.CHECKTWO from CLINICCHECKREQUISITIONREPORT WHERE BILLID=@BILLID";
				QueryParameterCollection paramCollection = new QueryParameterCollection(1);
				paramCollection.Add("@BILLID", strKeyValue);
				ClinicCheckRequisitionReportData entityData = new ClinicCheckRequisitionReportData();
                data.ExecuteDataset(strSQL, paramCollection, entityData, "CLINICCHECKREQUISITIONREPORT");
				return entityData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// KeyValue[0] is bound to BILLID and KeyValue[1] to CHECKTYPE, and further elements are
		/// ignored. With fewer than two elements the ArrayList indexer throws, and the error
		/// reaches the caller wrapped in LogonException.
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();

				string strSQL = "";
				strSQL = "SELECT CLINICCHECKREQUISITIONREPORT.BILLID,CLINICCHECKREQUISITIONREPORT.CHECKTYPE,CLINICCHECKREQUISITIONREPORT.CLINICRECIPEID,CLINICCHECKREQUISITIONREPORT.DIAGNOSEID,CLINICCHECKREQUISITIONREPORT.REGISTERID,CLINICCHECKREQUISITIONREPORT.COMPAGESID,CLINICCHECKREQUISITIONREPORT.COMPAGESMARKER,CLINICCHECKREQUISITIONREPORT.SUMMARY,CLINICCHECKREQUISITIONREPORT.EXECOFFICEID,CLINICCHECKREQUISITIONREPORT.REQUISITIONDOCTORID,CLINICCHECKREQUISITIONREPORT.REQUISITIONTIME,CLINICCHECKREQUISITIONREPORT.DETAILACCOUNTID,CLINICCHECKREQUISITIONREPORT.CHECKFLAG,CLINICCHECKREQUISITIONREPORT.CHECKITEMID,CLINICCHECKREQUISITIONREPORT.CHECKITEM,CLINICCHECKREQUISITIONREPORT.CHECKITEMNAME,CLINICCHECKREQUISITIONREPORT.FILEPATH,CLINICCHECKREQUISITIONREPORT.REPORTDOCTORID,CLINICCHECKREQUISITIONREPORT.REPORTTIME,CLINICCHECKREQUISITIONREPORT.CHARGEFLAG,CLINICCHECKREQUISITIONREPORT.RESULTONE,CLINICCHECKREQUISITIONREPORT.RESULTTWO,CLINICCHECKREQUISITIONREPORT.CHECKONE,CLINICCHECKREQUISITIONREPORT.CHECKTWO from CLINICCHECKREQUISITIONREPORT WHERE BILLID=@BILLID AND CHECKTYPE=@CHECKTYPE";
				QueryParameterCollection paramCollection = new QueryParameterCollection(2);
				paramCollection.Add("@BILLID", KeyValue[0]);
                paramCollection.Add("@CHECKTYPE", KeyValue[1]);
				ClinicCheckRequisitionReportData entityData = new ClinicCheckRequisitionReportData();
                data.ExecuteDataset(strSQL, paramCollection, entityData, "CLINICCHECKREQUISITIONREPORT");
				return entityData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
        /// <summary>
        /// 按申请医生和申请日期获取已开单的检查申请
        /// </summary>
        /// <param name="strDate"></param>
        /// <param name="doctorid"></param>
        /// <returns></returns>
        public DataSet getRequisitionReport(string strDate, string doctorid)
        {

            string strSql = string.Empty;
            // The inner joins drop any requisition with no matching T_PATIENT_INFO row on
            // DIAGNOSEID or no T_OFFICE row on EXECOFFICEID. CHECKFLAG is fixed at 1.
            // DATE(REQUISITIONTIME) is compared with strDate, so strDate must be in a form the
            // database accepts as a date, such as the yyyy-MM-dd string built in
            // FindClinicCheckRequisitionReportbystate. The report doctor, report time, result and
            // CHECKONE/CHECKTWO columns are not selected.
            strSql = " SELECT A.BILLID,A.CHECKTYPE,A.CLINICRECIPEID,A.DIAGNOSEID,A.REGISTERID,A.COMPAGESID,A.COMPAGESMARKER,A.SUMMARY,A.EXECOFFICEID,C.OFFICE,A.REQUISITIONDOCTORID,A.REQUISITIONTIME,A.DETAILACCOUNTID,A.CHECKFLAG,A.CHECKITEMID,A.CHECKITEM,A.CHECKITEMNAME,A.FILEPATH,A.CHARGEFLAG,B.PATIENTNAME,B.SEX,B.AGE FROM CLINICCHECKREQUISITIONREPORT A,T_PATIENT_INFO B,T_OFFICE C WHERE A.DIAGNOSEID=B.DIAGNOSEID AND A.EXECOFFICEID=C.OFFICEID AND A.CHECKFLAG=1 AND A.REQUISITIONDOCTORID=@REQUISITIONDOCTORID AND DATE(A.REQUISITIONTIME)=@REQUISITIONTIME";
            DataSet clinic = new DataSet();
            SqlStruct sqlstruct = new SqlStruct();
            QueryParameterCollection paramscollection = new QueryParameterCollection(2);
            paramscollection.Add("@REQUISITIONDOCTORID", doctorid);
            paramscollection.Add("@REQUISITIONTIME",strDate);
            // Fills a plain DataSet without naming the table. Nothing here catches exceptions, so
            // database errors reach the caller unwrapped.
            data.ExecuteDataset(strSql, paramscollection,clinic);
            return clinic;
        }
        /// <summary>
        /// 通过挂号主键和检查状态获取检验信息
        /// </summary>
        /// <param name="registerID"></param>
        /// <param name="checkFlag"></param>
        /// <returns></returns>
        public DataSet getRequisitionReportByRegisterid(string registerID, int checkFlag)
        {

            string strSql = string.Empty;
            // Same columns and joins as getRequisitionReport, but the check state comes from the
            // caller and the filter is on REGISTERID instead of doctor and date.
            strSql = " SELECT A.BILLID,A.CHECKTYPE,A.CLINICRECIPEID,A.DIAGNOSEID,A.REGISTERID,A.COMPAGESID,A.COMPAGESMARKER,A.SUMMARY,A.EXECOFFICEID,C.OFFICE,A.REQUISITIONDOCTORID,A.REQUISITIONTIME,A.DETAILACCOUNTID,A.CHECKFLAG,A.CHECKITEMID,A.CHECKITEM,A.CHECKITEMNAME,A.FILEPATH,A.CHARGEFLAG,B.PATIENTNAME,B.SEX,B.AGE FROM CLINICCHECKREQUISITIONREPORT A,T_PATIENT_INFO B,T_OFFICE C WHERE A.DIAGNOSEID=B.DIAGNOSEID AND A.EXECOFFICEID=C.OFFICEID AND A.CHECKFLAG=@CHECKFLAG AND A.REGISTERID=@REGISTERID";
            DataSet clinic = new DataSet();
            SqlStruct sqlstruct = new SqlStruct();
            QueryParameterCollection paramscollection = new QueryParameterCollection(2);
            paramscollection.Add("@REGISTERID", registerID);
            paramscollection.Add("@CHECKFLAG", checkFlag);
            // No try/catch, so errors pass through unwrapped, unlike the LogonException wrapping
            // used by the write methods.
            data.ExecuteDataset(strSql, paramscollection, clinic);
            return clinic;
        }

        public DataSet FindClinicCheckRequisitionReport(string Diagnoseid,string checkitemid,string clinicrecipeid)
        {
            try
            {
                string strSql = string.Empty;
                ClinicCheckRequisitionReportData clinic = new ClinicCheckRequisitionReportData();
                // These searches write placeholders with a colon prefix instead of @, and every
                // name added below matches its placeholder in the text. C.* returns every table
                // column, plus OFFICE from the joined office row.
                strSql = " SELECT C.*,TOF.OFFICE FROM CLINICCHECKREQUISITIONREPORT C,T_OFFICE TOF  WHERE DIAGNOSEID =:DIAGNOSEID AND C.EXECOFFICEID = TOF.OFFICEID AND CHECKITEMID =:CHECKITEMID AND C.CLINICRECIPEID=:CLINICRECIPEID ";
                QueryParameterCollection paramscollection = new QueryParameterCollection();
                paramscollection.Add(":DIAGNOSEID", Diagnoseid);
                paramscollection.Add(":CHECKITEMID",checkitemid);
                paramscollection.Add(":CLINICRECIPEID",clinicrecipeid);
                // The rows land in the typed dataset's CLINICCHECKREQUISITIONREPORT table. Neither
                // BILLID nor CHECKTYPE is filtered, so several rows can match.
                data.ExecuteDataset(strSql, paramscollection, clinic, "CLINICCHECKREQUISITIONREPORT");
                return clinic;

            }
            catch (System.Exception ex)
            {
                // Rethrown as a plain System.Exception with the same message. Callers that catch
                // only LogonException will not catch failures from these search methods.
                throw new System.Exception(ex.Message, ex);
            }

          
        }

        public DataSet FindClinicCheckRequisitionReport(string Diagnoseid, string checkitemid, string clinicrecipeid,string billid)
        {
            try
            {
                string strSql = string.Empty;
                ClinicCheckRequisitionReportData clinic = new ClinicCheckRequisitionReportData();
                // Adds a BILLID filter to the previous overload but not CHECKTYPE, so each
                // CHECKTYPE row of that bill can still appear.
                strSql = " SELECT C.*,TOF.OFFICE FROM CLINICCHECKREQUISITIONREPORT C,T_OFFICE TOF  WHERE DIAGNOSEID =:DIAGNOSEID AND C.EXECOFFICEID = TOF.OFFICEID AND CHECKITEMID =:CHECKITEMID AND C.CLINICRECIPEID=:CLINICRECIPEID AND C.BILLID = :BILLID ";
                QueryParameterCollection paramscollection = new QueryParameterCollection();
                paramscollection.Add(":DIAGNOSEID", Diagnoseid);
                paramscollection.Add(":CHECKITEMID", checkitemid);
                paramscollection.Add(":CLINICRECIPEID", clinicrecipeid);
                paramscollection.Add(":BILLID",billid);
                data.ExecuteDataset(strSql, paramscollection, clinic, "CLINICCHECKREQUISITIONREPORT");
                return clinic;

            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
            }


        }

        public DataSet FindClinicCheckRequisitionReportbystate(int state,string doctorid)
        {
            try
            {
                string strSql = string.Empty;
                DataSet clinic = new DataSet();
                // Uses the local clock. Date drops the time of day, and the yyyy-MM-dd format then
                // gives a four-digit year with two-digit month and day, the string compared with
                // DATE(REQUISITIONTIME).
                System.DateTime dt = DateTime.Now;
                dt = dt.Date;
                string strdate = dt.ToString("yyyy-MM-dd");
                // Joins patient and office rows the same way as getRequisitionReport, but returns
                // every requisition column through C.* and takes the check state as a parameter.
                // The result is always limited to today's requisitions for the given doctor.
                strSql = " SELECT C.*,TP.PATIENTNAME,TP.AGE,TP.SEX,TOF.OFFICE  FROM CLINICCHECKREQUISITIONREPORT C,T_PATIENT_INFO TP,T_OFFICE AS TOF  WHERE CHECKFLAG= :STATE AND C.EXECOFFICEID = TOF.OFFICEID AND C.DIAGNOSEID = TP.DIAGNOSEID AND C.REQUISITIONDOCTORID =:REQUISITIONDOCTORID AND DATE(REQUISITIONTIME)=:TIME ";
                QueryParameterCollection paramscollection = new QueryParameterCollection(3);
                paramscollection.Add(":TIME", strdate);
                paramscollection.Add(":STATE", state);
                paramscollection.Add(":REQUISITIONDOCTORID",doctorid);
                // Fills a plain DataSet without a table name, so the result table's name is left
                // to ExecuteDataset.
                data.ExecuteDataset(strSql, paramscollection, clinic);
                return clinic;

            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
            }


        }

        public DataSet FindClinicCheckRequisitionReportbyInformation(string Diagnoseid, string exeofficeid, string clinicrecipeid, string checkItem)
        {
            try
            {
                string strSql = string.Empty;
                DataSet clinic = new DataSet();
                // CHECKTYPE is fixed to a literal value in the SQL text, so only rows of that one
                // type are returned. There is no office or patient join, so the result holds the
                // table's own columns only.
                strSql = " SELECT * FROM CLINICCHECKREQUISITIONREPORT  WHERE DIAGNOSEID=:DIAGNOSEID AND EXECOFFICEID=:EXECOFFICEID  AND CLINICRECIPEID=:CLINICRECIPEID AND CHECKITEM=:CHECKITEM AND CHECKTYPE ='报告单' ";
                QueryParameterCollection paramscollection = new QueryParameterCollection(4);
                paramscollection.Add(":DIAGNOSEID",Diagnoseid);
                paramscollection.Add(":EXECOFFICEID", exeofficeid);
                paramscollection.Add(":CLINICRECIPEID", clinicrecipeid);
                paramscollection.Add(":CHECKITEM", checkItem);
                // Like the other plain-DataSet searches, no table name is passed; failures are
                // rethrown below as System.Exception.
                data.ExecuteDataset(strSql, paramscollection, clinic);
                return clinic;

            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
            }


        }



		#endregion
	}
}
