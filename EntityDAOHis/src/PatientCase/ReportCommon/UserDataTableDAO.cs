/*
 * Reads and writes rows of the R_USERDATATABLE report table, and runs the aggregate queries behind
 * several hospital statistics reports. Every method works through the IDataAccess object passed to
 * the constructor, which is the only state the class keeps, so the methods do not depend on one
 * another or on call order. The write methods take a DataSet whose R_USERDATATABLE table supplies
 * one row of parameter values per statement. The report methods instead bind office ids and date
 * windows, and put each query's result into a named table of a new DataSet; callers find each
 * figure by that table name. Several methods switch their SQL or their date bounds on
 * data.DatabaseType, with one branch for Oracle and one for everything else.
 */
using System;
using System.Data;
using System.Collections; 
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using Sylatro.Data;

using EntityData.His.PatientCase.ReportCommon;
namespace EntityDAO.His.PatientCase.ReportCommon
{
	/// <summary>
	/// UserDataTableDAO 的摘要说明。
	/// </summary>
	public class UserDataTableDAO: IEntityDAO
	{
        /// <summary>
        /// Builds an instance with no data access object. Every method goes through the data field,
        /// so an instance made this way fails at its first query or command. Where the method has a
        /// catch block, that failure surfaces as LogonException. Working instances come from the
        /// IDataAccess overload below.
        /// </summary>
        public UserDataTableDAO()
		{
		}

		#region 属性
		/// <summary>
		/// Gateway for every command and query in the class. Besides running SQL, its DatabaseType
		/// property decides which SQL dialect, table name or date bounds the report methods use. No
		/// other field exists, so two calls on one instance share only this object.
		/// </summary>
		private IDataAccess data;
		/// <summary>
		/// Stores the gateway exactly as given. A null argument is not rejected here and only shows
		/// up at the first database call.
		/// </summary>
		public UserDataTableDAO(IDataAccess data)
		{
			this.data = data;
		}
		#endregion 

		/// <summary>
		/// Inserts every row of the R_USERDATATABLE table in the set, whatever its RowState. The
		/// set must contain a table with exactly that name, or the loop fails and the error comes
		/// back as LogonException.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				
				// Built once, before the loop, because the SQL text and the parameter mapping are
				// the same for every row.
				SqlStruct SqlStructEntity = new SqlStruct();
				// OPERATOR and DATE are quoted because they are reserved words as bare column
				// names. Their parameters are named @FIELDOPERATOR and @FIELDDATE, and the
				// ParamField entries below map them back to the OPERATOR and DATE columns.
				SqlStructEntity.SqlString = "INSERT INTO R_USERDATATABLE (REPORTID,FIELDID,STATITEM,USERDATAID,FIELDIDRESULT,ISTRANSITIONCOLUMNMARK,DATEMARK,"
											 +"\"OPERATOR\",\"DATE\",REMARK,RECORDVALUE,STARTDATE,ENDDATE) VALUES (@REPORTID,@FIELDID,@STATITEM,@USERDATAID,"
											 +"@FIELDIDRESULT,@ISTRANSITIONCOLUMNMARK,@DATEMARK,@FIELDOPERATOR,@FIELDDATE,@REMARK,@RECORDVALUE,@STARTDATE,@ENDDATE)";
				
				// One ParamField per placeholder. Each pairs the SQL parameter name with the
				// DataRow column that supplies its value, so the array must stay in step with the
				// VALUES list.
				SqlStructEntity.ParamFields = new Sylatro.Data.ParamField[13];
				SqlStructEntity.ParamFields[0] = new ParamField("@REPORTID","REPORTID");
				SqlStructEntity.ParamFields[1] = new ParamField("@FIELDID","FIELDID");
				SqlStructEntity.ParamFields[2] = new ParamField("@STATITEM","STATITEM");
				SqlStructEntity.ParamFields[3] = new ParamField("@USERDATAID","USERDATAID");
				SqlStructEntity.ParamFields[4] = new ParamField("@FIELDIDRESULT","FIELDIDRESULT");
				SqlStructEntity.ParamFields[5] = new ParamField("@ISTRANSITIONCOLUMNMARK","ISTRANSITIONCOLUMNMARK");
				SqlStructEntity.ParamFields[6] = new ParamField("@DATEMARK","DATEMARK");
				// The first argument must match a placeholder in SqlString and the second must be
				// a column of the DataRow. Renaming either one alone breaks the binding for that
				// field.
				SqlStructEntity.ParamFields[7] = new ParamField("@FIELDOPERATOR","OPERATOR");;
				SqlStructEntity.ParamFields[8] = new ParamField("@FIELDDATE","DATE");
				SqlStructEntity.ParamFields[9] = new ParamField("@REMARK","REMARK");
				SqlStructEntity.ParamFields[10] = new ParamField("@RECORDVALUE","RECORDVALUE");
				SqlStructEntity.ParamFields[11] = new ParamField("@STARTDATE","STARTDATE");
                SqlStructEntity.ParamFields[12] = new ParamField("@ENDDATE", "ENDDATE");

				// The same SqlStruct is reused for every row; only the row supplying the values
				// changes.
				foreach(DataRow rowEntity in entityData.Tables["R_USERDATATABLE"].Rows)
				{
					// One INSERT runs per row, in table order. The method starts no transaction of
					// its own, so a row that fails does not undo the rows inserted before it. The
					// wrapped exception carries the failing row's error message only.
					data.ExecuteNonQuery(rowEntity,SqlStructEntity);
				}
			}
			catch(Exception e)
			{
				// Every failure, including a missing table or a database error, is rethrown as
				// LogonException with the original as inner exception. Callers only ever see that
				// type.
				throw new LogonException( e.Message,e);
			}
		}

		/// <summary>
		/// Writes back only the rows the DataSet reports as changed. Each row's RowState picks
		/// INSERT, DELETE or UPDATE. Unchanged rows are never sent.
		/// </summary>
		public void  updateEntity(DataSet entityData)
		{
			// Works on the change copy from GetChanges, not on entityData itself. AcceptChanges is
			// never called, so after a successful run the caller's rows still show Added, Modified
			// or Deleted. Calling this method again with the same set sends the same statements
			// again.
			try
			{
				// Shared by the three cases. Each case overwrites both SqlString and ParamFields
				// before it executes, so the statement always matches the RowState of the current
				// row.
				SqlStruct SqlStructEntity = new SqlStruct();
				
				// GetChanges returns null when nothing in the set has changed. In that case this
				// line throws, and the error surfaces as LogonException.
				foreach(DataRow rowEntity in entityData.GetChanges().Tables["R_USERDATATABLE"].Rows)
				{
					// Detached and Unchanged rows do not occur in GetChanges output, so only these
					// three states are handled.
					switch(rowEntity.RowState)
					{
						// The INSERT and its thirteen mappings here are a copy of the ones in
						// insertEntity. If a column is added to the table, both copies have to
						// change together, and the VALUES list has to stay in step with the
						// ParamFields array.
						case DataRowState.Added:
							SqlStructEntity.SqlString = "INSERT INTO R_USERDATATABLE (REPORTID,FIELDID,STATITEM,USERDATAID,FIELDIDRESULT,ISTRANSITIONCOLUMNMARK,DATEMARK,"
														 +"\"OPERATOR\",\"DATE\",REMARK,RECORDVALUE,STARTDATE,ENDDATE) VALUES (@REPORTID,@FIELDID,@STATITEM,@USERDATAID,"
														 +"@FIELDIDRESULT,@ISTRANSITIONCOLUMNMARK,@DATEMARK,@FIELDOPERATOR,@FIELDDATE,@REMARK,@RECORDVALUE,@STARTDATE,@ENDDATE)";
				
							SqlStructEntity.ParamFields = new Sylatro.Data.ParamField[13];
							SqlStructEntity.ParamFields[0] = new ParamField("@REPORTID","REPORTID");
							SqlStructEntity.ParamFields[1] = new ParamField("@FIELDID","FIELDID");
							SqlStructEntity.ParamFields[2] = new ParamField("@STATITEM","STATITEM");
							SqlStructEntity.ParamFields[3] = new ParamField("@USERDATAID","USERDATAID");
							SqlStructEntity.ParamFields[4] = new ParamField("@FIELDIDRESULT","FIELDIDRESULT");
							SqlStructEntity.ParamFields[5] = new ParamField("@ISTRANSITIONCOLUMNMARK","ISTRANSITIONCOLUMNMARK");
							SqlStructEntity.ParamFields[6] = new ParamField("@DATEMARK","DATEMARK");
							SqlStructEntity.ParamFields[7] = new ParamField("@FIELDOPERATOR","OPERATOR");;
							SqlStructEntity.ParamFields[8] = new ParamField("@FIELDDATE","DATE");
							SqlStructEntity.ParamFields[9] = new ParamField("@REMARK","REMARK");
							SqlStructEntity.ParamFields[10] = new ParamField("@RECORDVALUE","RECORDVALUE");
							SqlStructEntity.ParamFields[11] = new ParamField("@STARTDATE","STARTDATE");
                            SqlStructEntity.ParamFields[12] = new ParamField("@ENDDATE", "ENDDATE");
							// Executes with the added row's current values, exactly as
							// insertEntity does for each of its rows.
							data.ExecuteNonQuery(rowEntity,SqlStructEntity);
							  
							break;
						case DataRowState.Deleted:
							// Rows are keyed by REPORTID, FIELDID and USERDATAID together. The
							// same three columns identify a row in the UPDATE and in the lookups.
							SqlStructEntity.SqlString = "DELETE FROM R_USERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID=@FIELDID AND USERDATAID=@USERDATAID";
							// Three mappings for the three WHERE placeholders. Together REPORTID,
							// FIELDID and USERDATAID select the database row to remove.
							SqlStructEntity.ParamFields = new Sylatro.Data.ParamField[3];
							SqlStructEntity.ParamFields[0] = new ParamField("@REPORTID","REPORTID");
							SqlStructEntity.ParamFields[1] = new ParamField("@FIELDID","FIELDID");
							SqlStructEntity.ParamFields[2] = new ParamField("@USERDATAID","USERDATAID");
							// A deleted row's current values cannot be read. RejectChanges
							// restores its original values so the key columns can be bound. The
							// row in this change copy returns to Unchanged, but the DELETE is
							// still sent on the next line.
							rowEntity.RejectChanges();
							data.ExecuteNonQuery(rowEntity,SqlStructEntity);
							break;
						// Modified rows bind their current values, so the SET list writes the
						// edited values. The WHERE clause also reads the current key values.
						case DataRowState.Modified:
							// The key columns and DATEMARK are not in the SET list. The WHERE
							// clause uses the key columns, so a changed key updates the row that
							// has the new key values, not the old one.
							SqlStructEntity.SqlString = "UPDATE R_USERDATATABLE SET "
                                                        +"STATITEM=@STATITEM,"
                                                        +"FIELDIDRESULT=@FIELDIDRESULT,"
                                                        +"ISTRANSITIONCOLUMNMARK=@ISTRANSITIONCOLUMNMARK,"
                                                        +"\"OPERATOR\"=@FIELDOPERATOR,"
                                                        +"\"DATE\"=@FIELDDATE,"
                                                        +"REMARK=@REMARK,"
                                                        +"RECORDVALUE=@RECORDVALUE,"
                                                        +"STARTDATE = @STARTDATE,"
                                                        +"ENDDATE = @ENDDATE "
                                                        +"WHERE REPORTID=@REPORTID AND FIELDID=@FIELDID AND USERDATAID=@USERDATAID";

							// All thirteen fields are still mapped, including DATEMARK, which this
							// statement never references.
							SqlStructEntity.ParamFields = new Sylatro.Data.ParamField[13];
							SqlStructEntity.ParamFields[0] = new ParamField("@REPORTID","REPORTID");
							SqlStructEntity.ParamFields[1] = new ParamField("@FIELDID","FIELDID");
							SqlStructEntity.ParamFields[2] = new ParamField("@STATITEM","STATITEM");
							SqlStructEntity.ParamFields[3] = new ParamField("@USERDATAID","USERDATAID");
							SqlStructEntity.ParamFields[4] = new ParamField("@FIELDIDRESULT","FIELDIDRESULT");
							SqlStructEntity.ParamFields[5] = new ParamField("@ISTRANSITIONCOLUMNMARK","ISTRANSITIONCOLUMNMARK");
							SqlStructEntity.ParamFields[6] = new ParamField("@DATEMARK","DATEMARK");
							SqlStructEntity.ParamFields[7] = new ParamField("@FIELDOPERATOR","OPERATOR");
							SqlStructEntity.ParamFields[8] = new ParamField("@FIELDDATE","DATE");
							SqlStructEntity.ParamFields[9] = new ParamField("@REMARK","REMARK");
							SqlStructEntity.ParamFields[10] = new ParamField("@RECORDVALUE","RECORDVALUE");
							SqlStructEntity.ParamFields[11] = new ParamField("@STARTDATE","STARTDATE");
                            SqlStructEntity.ParamFields[12] = new ParamField("@ENDDATE", "ENDDATE");
							// One UPDATE runs per modified row. A key that matches no database row
							// updates nothing, and the switch then moves on to the next changed
							// row.
							data.ExecuteNonQuery(rowEntity,SqlStructEntity);
							break;
					}
					
				}
			}
			catch(Exception e)
			{
				// Any failure stops at that row. Statements already sent for earlier rows are not
				// undone here, and the caller sees only LogonException.
				throw new LogonException( e.Message,e);
			}
		}

		/// <summary>
		/// Deletes one database row per DataRow, matched on the three key columns. Rows are sent
		/// regardless of RowState, and an empty table sends nothing.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				// Built once for the whole table, since every row binds the same three key
				// columns.
				SqlStruct SqlStructEntity = new SqlStruct();
				SqlStructEntity.SqlString = "DELETE FROM R_USERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID=@FIELDID AND USERDATAID=@USERDATAID";
				SqlStructEntity.ParamFields = new Sylatro.Data.ParamField[3];
				SqlStructEntity.ParamFields[0] = new ParamField("@REPORTID","REPORTID");
				SqlStructEntity.ParamFields[1] = new ParamField("@FIELDID","FIELDID");
				SqlStructEntity.ParamFields[2] = new ParamField("@USERDATAID","USERDATAID");

				// Reads the three key columns of each row as they currently stand and issues one
				// DELETE per row. A row whose key matches no database record is sent like any
				// other. A table with duplicate keys sends the same DELETE twice.
				foreach(DataRow rowEntity in entityData.Tables["R_USERDATATABLE"].Rows)
				{
					data.ExecuteNonQuery(rowEntity,SqlStructEntity);
					
				}
			}
			catch(Exception e)
			{
				// Wraps the first failing DELETE. Rows before it have already been deleted.
				throw new LogonException( e.Message,e);
			}
		}
		/// <summary>
		/// Takes a single value and binds it to all three key parameters, so a row is returned only
		/// when REPORTID, FIELDID and USERDATAID all equal it.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct SqlStructEntity = new SqlStruct();
				string strSql = "";
				QueryParameterCollection parameters;
				// Created empty, so the caller receives the typed set with its R_USERDATATABLE
				// table even when the query finds nothing.
				EntityData.His.PatientCase.ReportCommon.UserDataTableData UserDataTableDataEntity =new EntityData.His.PatientCase.ReportCommon.UserDataTableData();

				strSql = "SELECT * FROM R_USERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID=@FIELDID AND USERDATAID=@USERDATAID";
				parameters= new QueryParameterCollection(3);
				parameters.Add("@REPORTID",strKeyValue);
				parameters.Add("@FIELDID",strKeyValue);
				parameters.Add("@USERDATAID",strKeyValue);
				// Results land in the typed UserDataTableData set under the table name
				// R_USERDATATABLE. An empty table means no match.
				data.ExecuteDataset(strSql,parameters,UserDataTableDataEntity, "R_USERDATATABLE");

				// Returned as DataSet. The object is still a UserDataTableData, so a caller can
				// cast it back for typed access.
				return UserDataTableDataEntity;
			}
			catch(Exception e)
			{
				throw new LogonException( e.Message,e);
			}
			
		}
        /// <summary>
        /// 清空医疗小结报表历史数据
        /// </summary>
        public void deleteHistorytDateBeforeEveryTimes()
        {
            try
            {
                // Only SqlString is used from the struct. The statement goes through the
                // ExecuteNonQuery overload that takes plain SQL text and binds no parameters.
                SqlStruct SqlStructEntity = new SqlStruct();
                SqlStructEntity.SqlString = "DELETE FROM R_USERDATATABLE";
                // No WHERE clause: this removes every row of every report in R_USERDATATABLE, not
                // just one report's.
                data.ExecuteNonQuery(SqlStructEntity.SqlString);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

		#region 类型
		/// <summary>
		/// KeyValue must hold at least three items in the order REPORTID, FIELDID, USERDATAID. A
		/// shorter list throws and is rethrown as LogonException.
		/// </summary>
		public DataSet FindByPrimaryKey( ArrayList KeyValue)
		{
			try
			{
				SqlStruct SqlStructEntity = new SqlStruct();
				string strSql = "";
				QueryParameterCollection parameters;
				// Same typed result set as the single-value overload, so callers get the same
				// table name and schema from both lookups.
				EntityData.His.PatientCase.ReportCommon.UserDataTableData UserDataTableDataEntity =new EntityData.His.PatientCase.ReportCommon.UserDataTableData();

				strSql = "SELECT * FROM R_USERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID=@FIELDID AND USERDATAID=@USERDATAID";
				parameters= new QueryParameterCollection(3);
				// The list positions are fixed: index 0 is REPORTID, 1 is FIELDID and 2 is
				// USERDATAID. Items after the third are ignored, and each value is bound as the
				// object it is in the list.
				parameters.Add("@REPORTID",KeyValue[0]);
				parameters.Add("@FIELDID",KeyValue[1]);
				parameters.Add("@USERDATAID",KeyValue[2]);
				data.ExecuteDataset(strSql,parameters,UserDataTableDataEntity, "R_USERDATATABLE");
				return UserDataTableDataEntity;
			}
			catch(Exception e)
			{
				throw new LogonException( e.Message,e);
			}
			
		}
	
		/// <summary>
		/// Returns the R_USERDATATABLE rows whose REPORTNAME equals reportName, sorted by
		/// USERDATAID, inside a new UserDataTableData set. When nothing matches, the table is
		/// present but empty. Errors come back as LogonException.
		/// </summary>
		public DataSet FindReportDataByReportName(string reportName)
		{
			try
			{
				
				// Holds only the SQL text here. No ParamFields are set because the statement runs
				// through ExecuteDataset with a parameter collection.
				SqlStruct SqlStructEntity = new SqlStruct();
				QueryParameterCollection parameters;
				EntityData.His.PatientCase.ReportCommon.UserDataTableData UserDataTableEntity =new EntityData.His.PatientCase.ReportCommon.UserDataTableData();
				
				SqlStructEntity.SqlString = "SELECT * FROM R_USERDATATABLE WHERE REPORTNAME=@REPORTNAME ORDER BY USERDATAID";
				parameters = new QueryParameterCollection(1);
				parameters.Add("@REPORTNAME",reportName);
				data.ExecuteDataset(SqlStructEntity.SqlString,parameters,UserDataTableEntity,"R_USERDATATABLE");
				return	UserDataTableEntity;
			}
			catch(Exception e)
			{
				throw new LogonException( e.Message,e);
			}
		}

        /// <summary>
        /// Returns the rows whose stored period lies wholly inside the requested one (stored start
        /// on or after STARTDATE, stored end on or before ENDDATE). The dates are bound as given,
        /// without widening to whole days.
        /// </summary>
        public DataSet FindReportDataByReportId(string reportId, DateTime STARTDATE, DateTime ENDDATE)
        {
            try
            {

                SqlStruct SqlStructEntity = new SqlStruct();
                QueryParameterCollection parameters;
                EntityData.His.PatientCase.ReportCommon.UserDataTableData UserDataTableEntity = new EntityData.His.PatientCase.ReportCommon.UserDataTableData();

                // All three conditions must hold. For example, a request from day 1 00:00 to day
                // 31 00:00 matches a stored period from day 1 00:00 to day 31 00:00. It does not
                // match one that ends on day 31 at 12:00, because ENDDATE is compared to the
                // instant.
                SqlStructEntity.SqlString = "SELECT * FROM R_USERDATATABLE WHERE REPORTID=@REPORTID AND STARTDATE >= @STARTDATE AND ENDDATE <= @ENDDATE";
                parameters = new QueryParameterCollection(3);
                parameters.Add("@REPORTID", reportId);
                parameters.Add("@STARTDATE", STARTDATE);
                parameters.Add("@ENDDATE", ENDDATE);
                
                data.ExecuteDataset(SqlStructEntity.SqlString, parameters, UserDataTableEntity, "R_USERDATATABLE");
                return UserDataTableEntity;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns the rows of one report for one office, matched on STATITEM, whose stored
        /// STARTDATE and ENDDATE equal the arguments exactly. The rows land in a new
        /// UserDataTableData set under R_USERDATATABLE. A period that is one second off matches
        /// nothing.
        /// </summary>
        public DataSet FindReportDataByReportId(string reportId, string officeID, DateTime STARTDATE, DateTime ENDDATE)
        {
            try
            {

                SqlStruct SqlStructEntity = new SqlStruct();
                QueryParameterCollection parameters;
                EntityData.His.PatientCase.ReportCommon.UserDataTableData UserDataTableEntity = new EntityData.His.PatientCase.ReportCommon.UserDataTableData();

                // Unlike the overload above, the dates must match the stored period exactly. The
                // office is matched against STATITEM.
                SqlStructEntity.SqlString = "SELECT * FROM R_USERDATATABLE WHERE REPORTID=@REPORTID AND STATITEM=@OFFICEID AND STARTDATE = @STARTDATE AND ENDDATE = @ENDDATE";
                parameters = new QueryParameterCollection(4);
                parameters.Add("@REPORTID", reportId);
                parameters.Add("@OFFICEID", officeID);
                parameters.Add("@STARTDATE", STARTDATE);
                parameters.Add("@ENDDATE", ENDDATE);

                data.ExecuteDataset(SqlStructEntity.SqlString, parameters, UserDataTableEntity, "R_USERDATATABLE");
                return UserDataTableEntity;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
		#endregion
		#region 医疗质量周报报表
		/// <summary>
		/// Returns the distinct FIELDID/FIELDIDRESULT/RECORDVALUE combinations of a report, limited
		/// to fields whose FIELDNAMEDISPLAYINDEX is 0. The row count is what callers use as the
		/// number of report rows.
		/// </summary>
		public DataSet FindTheUserTableRowsCount(string reportid)
		{
			try
			{
				SqlStruct SqlStructEntity = new SqlStruct();
				QueryParameterCollection parameters;
				// A plain DataSet rather than the typed set, because the result has only the three
				// selected columns of the join.
				DataSet TheUserTableRowsCountEntity=new DataSet();
				// The join needs both REPORTID and FIELDID to match a field description whose
				// FIELDNAMEDISPLAYINDEX is 0. DISTINCT then folds rows that agree on all three
				// output columns. For example, three USERDATAIDs that share one FIELDID,
				// FIELDIDRESULT and RECORDVALUE give one result row.
				SqlStructEntity.SqlString = "SELECT DISTINCT "
                    + " A.FIELDID,A.FIELDIDRESULT,A.RECORDVALUE "
                    + " FROM  R_USERDATATABLE A,R_FIELDDESCRIPTIONTABLE B "
                    + " WHERE A.REPORTID= B.REPORTID AND A.FIELDID=B.FIELDID AND B.FIELDNAMEDISPLAYINDEX = 0 "
                    + "AND A.REPORTID=@REPORTID";
				parameters = new QueryParameterCollection(1);
				parameters.Add("@REPORTID",reportid);
				data.ExecuteDataset(SqlStructEntity.SqlString,parameters,TheUserTableRowsCountEntity,"R_USERDATATABLE");
				return	TheUserTableRowsCountEntity;
			}
			catch (Exception e)
			{
				throw new LogonException( e.Message,e);
			}	
		}
		/// <summary>
		/// Same as the overload above, but limited to rows whose FIELDIDRESULT equals the office
		/// id.
		/// </summary>
		public DataSet FindTheUserTableRowsCount(string reportid,string officeId)
		{
			try
			{
				SqlStruct SqlStructEntity = new SqlStruct();
				QueryParameterCollection parameters;
				DataSet TheUserTableRowsCountEntity=new DataSet();
				// Same join and DISTINCT as above, with the office compared against FIELDIDRESULT.
				// FindReportDataByReportId compares the office against STATITEM instead, so the
				// two methods identify offices by different columns.
				SqlStructEntity.SqlString = "SELECT DISTINCT "
                    + " A.FIELDID,A.FIELDIDRESULT,A.RECORDVALUE "
                    + " FROM  R_USERDATATABLE A,R_FIELDDESCRIPTIONTABLE  B "
                    + " WHERE A.REPORTID= B.REPORTID AND A.FIELDID=B.FIELDID AND B.FIELDNAMEDISPLAYINDEX = 0 "
					+"AND A.REPORTID=@REPORTID AND A.FIELDIDRESULT =@OFFICEID";
				// Two parameters, one for each placeholder. The SQL text uses @OFFICEID for the
				// officeId argument.
				parameters = new QueryParameterCollection(2);
				parameters.Add("@REPORTID",reportid);
				parameters.Add("@OFFICEID",officeId);
				data.ExecuteDataset(SqlStructEntity.SqlString,parameters,TheUserTableRowsCountEntity,"R_USERDATATABLE");
				return	TheUserTableRowsCountEntity;
			}
			catch (Exception e)
			{
				throw new LogonException( e.Message,e);
			}	
		}

        /// <summary>
        /// 从病案首页获得GROUPBY后的科室个数
        /// </summary>
		public DataSet FindTheUserTableRowsCountFromFirstPage(string StartDate, string EndDate)
		{
			try
			{
				// DISTINCT returns one row per admitting office that has at least one admission
				// between the two bounds. Offices with no admissions in the range are absent, so
				// the row count equals the number of active offices.
				SqlStruct SqlStructEntity = new SqlStruct();
				QueryParameterCollection parameters;
				DataSet TheUserTableRowsCountEntity=new DataSet();
				// The dates are bound as strings, so the comparison with ENTERHOSDATE depends on
				// the database converting them. The result table is named R_USERDATATABLE even
				// though it holds offices.
				SqlStructEntity.SqlString = "SELECT DISTINCT "
                    + " A.ENTERHOSOFFICE"
                    + " FROM E_PATHOLOGICALFIRSTPAGE A "
                    + " WHERE  A.ENTERHOSDATE >= @StartDate AND A.ENTERHOSDATE <=@EndDate ";

				parameters = new QueryParameterCollection(2);
				parameters.Add("@StartDate",StartDate);
                parameters.Add("@EndDate", EndDate);

				data.ExecuteDataset(SqlStructEntity.SqlString,parameters,TheUserTableRowsCountEntity,"R_USERDATATABLE");
				return	TheUserTableRowsCountEntity;
			}
			catch (Exception e)
			{
				throw new LogonException( e.Message,e);
			}	
		}
		
        /// <summary>
        /// 针对月质量比较表加载科室名称数据
        /// </summary>
        /// <returns></returns>
		public DataSet LoadOfficesFromFirstPage()
		{
			// Only LogonException is caught in this method. Any other exception type from the
			// query reaches the caller unwrapped.
			try
			{
				string ssql = string.Empty;
				DataSet dataset=new DataSet();
				// Distinct discharge-office names as they appear in the records. This includes any
				// office that is absent from T_OFFICE.
				ssql = "SELECT  DISTINCT LEAVEDISEASEOFFICE FROM E_PATHOLOGICALFIRSTPAGE";
				// Runs without parameters through the overload that takes only SQL text, a target
				// set and a table name. The result table is always named OfficeNames.
				data.ExecuteDataset(ssql,dataset,"OfficeNames");
				return dataset;
			}
			catch (Sylatro.ExceptionManagement.LogonException exc)
			{
				throw new LogonException(exc.Message, exc);
			}
		}
		public DataSet LoadOfficesFromT_OFFICE()
		{
			// As in LoadOfficesFromFirstPage, the catch handles only LogonException, so other
			// errors pass through as thrown.
			try
			{
				string ssql = string.Empty;
				DataSet dataset=new DataSet();
				// Clinical offices only, minus a fixed list of excluded offices, ordered by
				// CODENO. LoadOfficesFromT_OFFICE_Comm is the same query without the exclusions or
				// the ordering.
				ssql = "SELECT OFFICE,OFFICEID FROM T_OFFICE WHERE  OFFICETYPE= '临床' AND DEPARTMENT <> '所有部门' and OFFICE not in ('妇科','产科','肿瘤科','介入中心','理疗室','门诊治疗室')  order by CODENO";
				// Fills OfficeNames with the columns OFFICE and OFFICEID. The excluded offices are
				// literal names in the SQL, so changing that list means editing the string.
				data.ExecuteDataset(ssql,dataset,"OfficeNames");
				return dataset;
			}
			catch (Sylatro.ExceptionManagement.LogonException exc)
			{
				throw new LogonException(exc.Message, exc);
			}
		}
        /// <summary>
        /// Returns every clinical office outside the listed department, with OFFICE and OFFICEID,
        /// in the table OfficeNames. The rows come in no guaranteed order, since the query has no
        /// ORDER BY.
        /// </summary>
        public DataSet LoadOfficesFromT_OFFICE_Comm()
        {
            // Catches only LogonException, like the other office loaders.
            try
            {
                string ssql = string.Empty;
                DataSet dataset = new DataSet();
                ssql = "SELECT OFFICE,OFFICEID FROM T_OFFICE WHERE  OFFICETYPE= '临床' AND DEPARTMENT <> '所有部门' ";
                data.ExecuteDataset(ssql, dataset, "OfficeNames");
                return dataset;
            }
            catch (Sylatro.ExceptionManagement.LogonException exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// Lists the offices that have a clinic daily report on the given day, with their
        /// OPERATIONMARK. It runs outside any try block, so errors reach the caller unwrapped.
        /// </summary>
        public DataSet LoadOfficeExistByDateTimeDAO(DateTime Date)
        {
            string ssql = string.Empty;
            QueryParameterCollection pars;
            // A new set per call, so results from earlier calls never mix in.
            DataSet dataset = new DataSet();

            DateTime dt = Date;
            // Extends the day to its last second. For example, a Date of 08:00 gives a window from
            // 08:00 to 23:59:59 of the same day. Records before Date's own time of day are not
            // included.
            DateTime dtEnd = Convert.ToDateTime(dt.ToString("yyyy-MM-dd 23:59:59"));

            ssql = "SELECT RD.OFFICEID,RD.OPERATIONMARK,T.OFFICE FROM R_DAILYREPORTOFCLINICWORK  RD,T_OFFICE T WHERE RD.REGISTERDATETIME >= @StartDate  AND RD.REGISTERDATETIME <= @EndDate  AND RD.OFFICEID = T.OFFICEID";
            pars = new QueryParameterCollection(1);
            pars.Add("@StartDate", Date);
            pars.Add("@EndDate", dtEnd);
            // The join has no DISTINCT, so an office with two clinic daily report records in the
            // window appears twice. Callers read the rows from the table R_DAILYYESTODAY.
            data.ExecuteDataset(ssql, pars, dataset, "R_DAILYYESTODAY");

            return dataset;
        }
		/// <summary>
		/// Returns clinical offices that have beds and a maintained case amount, with OFFICE,
		/// OFFICEID and BEDAMOUNT in the table OfficeNames. Errors other than LogonException are
		/// not wrapped.
		/// </summary>
		public DataSet LoadOfficesFromT_OFFICE_For_Dtlx()
		{
			try
			{
				string ssql = string.Empty;
				DataSet dataset=new DataSet();
				// The inner join keeps only offices that have both a nonzero BEDAMOUNT and a
				// nonzero maintained AMOUNT. An office missing from R_OFFICEPATIENTCASEAMOUNT is
				// dropped.
				ssql = "SELECT A.OFFICE,A.OFFICEID,A.BEDAMOUNT FROM T_OFFICE A,R_OFFICEPATIENTCASEAMOUNT B "
					+" WHERE A.OFFICEID = B.OFFICEID AND "
					+" A.OFFICETYPE= '临床' AND A.DEPARTMENT <> '所有部门' AND A.BEDAMOUNT <> 0 AND"
					+" B.AMOUNT <>0";
				// The join repeats an office once for each matching row in
				// R_OFFICEPATIENTCASEAMOUNT with a nonzero AMOUNT, so callers that expect one row
				// per office rely on that table holding one row per office.
				data.ExecuteDataset(ssql,dataset,"OfficeNames");
				return dataset;
			}
			catch (Sylatro.ExceptionManagement.LogonException exc)
			{
				throw new LogonException(exc.Message, exc);
			}
		}

        #endregion
        #region 病案厂提交 2013-10-10
        /// <summary>
        /// 诊疗质量质控报表
        /// </summary>
        /// <param name="officeName">科室名称</param>
        /// <param name="StartDate">起始日期</param>
        /// <param name="EndDate">终止日期</param>
        /// <returns></returns>
        public DataSet LoadDataFromFirstPageWithDiagnoseCaseForBATJ_ylzdzlbb(string officeName, DateTime StartDate, DateTime EndDate)
        {
            try
            {
                string ssql = string.Empty;
                // All statements in this method bind these same three parameters. Each
                // ExecuteDataset call adds a new table to the one dataset under its own name, and
                // callers look up each figure by that name. Renaming a table therefore breaks the
                // callers.
                QueryParameterCollection param = new QueryParameterCollection(3);
                param.Add("@OfficeID", officeName);
                // The start is moved to midnight. For example, a StartDate of day 3 at 15:00 binds
                // day 3 at 00:00, so discharges earlier that day still count.
                param.Add("@StartDate", StartDate.Date);
                // The end bound is widened to 23:59:59 so that records from the whole last day
                // count. StartDate.Date likewise starts at midnight. The string round-trip uses a
                // fixed yyyy-MM-dd pattern, so it parses back to the same calendar day.
                param.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                DataSet dataset = new DataSet();
                //按首页的出院诊断判断
                ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.ACCORDCLIOUT IN ('符合','不符合') AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                // The All count takes records holding either of the two values in the IN list, so
                // it equals the sum of the next two counts. For example, 8 and 2 give All 10.
                // Records holding the third value, counted in the BQD table, are outside this
                // total.
                data.ExecuteDataset(ssql, param, dataset, "ACCORDCLIOUTAll");
                ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.ACCORDCLIOUT IN ('符合','不符合') AND EPG.ACCORDCLIOUT  ='符合' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, param, dataset, "ACCORDCLIOUTCountFH");
                ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE  EPG.ACCORDCLIOUT  ='不符合' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, param, dataset, "ACCORDCLIOUTCountBFH");
                ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.ACCORDCLIOUT  ='不肯定' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, param, dataset, "ACCORDCLIOUTCountBQD");

                //按首页的入院诊断判断
                ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.ACCORDINOUT IN ('符合','不符合')  AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                // The admission-diagnosis group repeats the same pattern for ACCORDINOUT: an All
                // count over the two values in the IN list, then one table per value.
                data.ExecuteDataset(ssql, param, dataset, "ACCORDINOUTAll");
                ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE  EPG.ACCORDINOUT='符合'  AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, param, dataset, "ACCORDINOUTCountFH");
                ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE  EPG.ACCORDINOUT='不符合'  AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, param, dataset, "ACCORDINOUTCountBFH");
                ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE  EPG.ACCORDINOUT='不肯定'  AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, param, dataset, "ACCORDINOUTCountBQD");

                //按首页的手术判断
                ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.ACCORDOPERABEGINEND IN ('符合','不符合')  AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                // Same four-table pattern for the surgical comparison field, and below for the
                // pathway field. Every group filters on the discharging office and the discharge
                // date.
                data.ExecuteDataset(ssql, param, dataset, "ACCORDOPERABEGINENDAll");
                ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE  EPG.ACCORDOPERABEGINEND='符合' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, param, dataset, "ACCORDOPERABEGINENDCountFH");
                ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE  EPG.ACCORDOPERABEGINEND='不符合' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, param, dataset, "ACCORDOPERABEGINENDCountBFH");
                ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE  EPG.ACCORDOPERABEGINEND='不肯定' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, param, dataset, "ACCORDOPERABEGINENDCountBQD");

                //按首页的路径判断
                ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.ACCORDCLIPATH IN ('符合','不符合') AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, param, dataset, "ACCORDCLIPATHAll");
                ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE  EPG.ACCORDCLIPATH='符合' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, param, dataset, "ACCORDCLIPATHCountFH");
                ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE  EPG.ACCORDCLIPATH='不符合' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, param, dataset, "ACCORDCLIPATHCountBFH");
                ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE  EPG.ACCORDCLIPATH='不肯定' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, param, dataset, "ACCORDCLIPATHCountBQD");

                //入院病人总数
                ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSID <>' ' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                // Records whose INHOSID is a single space are excluded. A NULL INHOSID also fails
                // the comparison, so those records are not counted either.
                data.ExecuteDataset(ssql, param, dataset, "ENTERHOSPATIENTTotal");
                //入院三天确诊数
                switch (data.DatabaseType)
                {
                    //ORACLE
                    case DatabaseType.Oracle:
                        // TRUNC drops the time of day, so whole calendar days are compared. For
                        // example, admission on day 1 at 23:00 and diagnosis on day 4 at 08:00
                        // give 3, which counts; a diagnosis on day 5 gives 4, which does not.
                        ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSID <>' ' AND (TRUNC(EPG.INHOSDIAGNOSEDATE) - TRUNC(EPG.ENTERHOSDATE))<=3  AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                        break;
                    default:
                        // The non-Oracle dialect gets the same day difference by subtracting
                        // DAYS() values of the two dates. The threshold of 3 and the other filters
                        // are the same as in the Oracle branch.
                        ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSID <>' ' AND (DAYS(EPG.INHOSDIAGNOSEDATE) - DAYS(EPG.ENTERHOSDATE))<=3  AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                        break;
                }
                 
                // Records without an INHOSDIAGNOSEDATE give a NULL difference and are not counted.
                data.ExecuteDataset(ssql, param, dataset, "ThreeDaysDiagnosedCount");

                //离院方式死亡数
                ssql = "SELECT COUNT(EPG.DIENO) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.DIENO <>' ' AND EPG.LEAVEHOSSCENE_0 = '死亡' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                // Counts DIENO rather than INHOSID, and requires both a non-blank DIENO and the
                // outcome literal in LEAVEHOSSCENE_0.
                data.ExecuteDataset(ssql, param, dataset, "LEAVEHOSSCENEDiedCount");
                //入院24小时内死亡数
                ssql = "SELECT COUNT(EPG.DIENO) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.DIENO <>' ' AND EPG.LEAVEHOSSCENE_0 = '死亡' AND EPG.DIEDDATETIMEOFINHOS ='24小时内' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                // The 24-hour and 48-hour tables each compare DIEDDATETIMEOFINHOS with one exact
                // literal. A record therefore falls into at most one of the two tables, and
                // neither count includes the other.
                data.ExecuteDataset(ssql, param, dataset, "Twenty_FourHourDiedCount");
                //入院48小时内死亡数
                ssql = "SELECT COUNT(EPG.DIENO) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.DIENO <>' ' AND EPG.LEAVEHOSSCENE_0 = '死亡' AND EPG.DIEDDATETIMEOFINHOS ='48小时内' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, param, dataset, "Forty_EightHourDiedCount");

                //不适宜床日
                ssql = "SELECT SUM(IMPROPRIATESICKBEDCOUNT) FROM R_DYNAMICEFFECTIVEDAILYREPORT WHERE  OFFICEID = @OfficeID AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
                // These sums read R_DYNAMICEFFECTIVEDAILYREPORT and filter on REGISTERDATETIME,
                // not on discharge date. With no matching rows, the single result row holds NULL,
                // which callers have to treat as 0.
                data.ExecuteDataset(ssql, param, dataset, "IMPROPRIATESICKBEDCOUNT");
                //陪住床日数
                ssql = "SELECT SUM(ACCOMPANYCOUNT) FROM R_DYNAMICEFFECTIVEDAILYREPORT WHERE  OFFICEID = @OfficeID AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
                data.ExecuteDataset(ssql, param, dataset, "ACCOMPANYCOUNT");

                // The dataset holds one single-row table per figure. COUNT tables hold 0 when
                // nothing matches, while the two SUM tables hold DBNull.
                return dataset;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// Sums the unsuitable-bed-day counts for one office over whole days from StartDate to
        /// EndDate. It returns 0 when no rows match.
        /// </summary>
        public int IMPROPRIATESICKBEDCOUNT(string officeName, DateTime StartDate, DateTime EndDate)
        {
            try
            {
                int iImpropriateSickBedCount = 0; string ssql = string.Empty;
                QueryParameterCollection param = new QueryParameterCollection(3);
                param.Add("@OfficeID", officeName);
                // For example, StartDate day 3 at 15:00 and EndDate day 9 at 08:00 give a window
                // from day 3 00:00 to day 9 23:59:59.
                param.Add("@StartDate", StartDate.Date);
                param.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                DataSet dataset = new DataSet();
                //不适宜床日
                ssql = "SELECT SUM(IMPROPRIATESICKBEDCOUNT) AS BED FROM R_DYNAMICEFFECTIVEDAILYREPORT WHERE  OFFICEID = @OfficeID AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
                // The alias BED gives a fixed column name for the read below, whatever the
                // database would name the bare SUM.
                data.ExecuteDataset(ssql, param, dataset, "IMPROPRIATESICKBEDCOUNT");
                // SUM over zero rows yields one row with DBNull, so Rows[0] always exists and only
                // the null has to be handled.
                if (dataset.Tables["IMPROPRIATESICKBEDCOUNT"].Rows[0]["BED"] == DBNull.Value)
                    iImpropriateSickBedCount = 0;
                else
                    iImpropriateSickBedCount = Convert.ToInt32(dataset.Tables["IMPROPRIATESICKBEDCOUNT"].Rows[0]["BED"]);
                // Convert.ToInt32 throws if the sum exceeds the int range, and that error is
                // wrapped like any other.
                return iImpropriateSickBedCount;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// Same total as above but across all offices.
        /// </summary>
        public int IMPROPRIATESICKBEDCOUNT(DateTime StartDate, DateTime EndDate)
        {
            try
            {
                int iImpropriateSickBedCount = 0; string ssql = string.Empty;
                // Two parameters only, because no office filter is applied.
                QueryParameterCollection param = new QueryParameterCollection(2);
                param.Add("@StartDate", StartDate.Date);
                param.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                DataSet dataset = new DataSet();
                //不适宜护理床日数
               ssql = "SELECT SUM(IMPROPRIATESICKBEDCOUNT) AS BED FROM R_DYNAMICEFFECTIVEDAILYREPORT WHERE REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate";
                // Reads the same table and column as the office overload, but across all offices
                // in the window.
                data.ExecuteDataset(ssql, param, dataset, "IMPROPRIATESICKBEDCOUNT");
                if (dataset.Tables["IMPROPRIATESICKBEDCOUNT"].Rows[0]["BED"] == DBNull.Value)
                    iImpropriateSickBedCount = 0;
                else
                    iImpropriateSickBedCount = Convert.ToInt32(dataset.Tables["IMPROPRIATESICKBEDCOUNT"].Rows[0]["BED"]);
                // A zero result can mean either no rows in the window or rows that sum to 0; the
                // method does not tell these apart.
                return iImpropriateSickBedCount;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// 自定义报表医院科室统计报表
        /// 提交报表2013-09-25
        /// </summary>
        /// <param name="officeID">科室ID</param>
        /// <param name="StartDate">起始日期</param>
        /// <param name="EndDate">终止日期</param>
        /// <param name="iIsManual">是否手输 true:手输 false:读取转科表</param>
        /// <returns></returns>
        public DataSet LoadDataFromFirstPageWithSomethingForBATJ_yyzydtlxbb(string officeID, DateTime StartDate, DateTime EndDate, bool iIsManual)
        {
            try
            {
                string ssql = string.Empty;
                QueryParameterCollection pars;
                // Every query below adds its own named table to this set. Callers read each figure
                // from the table whose name is passed to ExecuteDataset.
                DataSet dataset = new DataSet();


                string reportName = "";
                // The table name is concatenated into the SQL, not bound. It only ever comes from
                // these two literals.
                if (data.DatabaseType == DatabaseType.Oracle)
                {
                    reportName = "R_INPATIENTDYNAMICDAILYREPORT";
                }
                else
                { reportName = "R_INPATIENTDYNAMICEFFECTIVEDAILYREPORT"; }


                pars = new QueryParameterCollection(3);
                pars.Add("@OfficeID", officeID);
                pars.Add("@StartDate", StartDate.Date);
                pars.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));

                //期初病床数
                //原来这里是根据病区选择直接统计，怎么区分病床现在加了个表来手动维护 2013年07月03日
                pars = new QueryParameterCollection(1);
                pars.Add("@OfficeID", officeID);
                
                // Takes the maintained bed amount for the office, with no date filter. The table
                // has no rows when the office is not maintained, and more than one row if the
                // office is listed more than once.
                ssql = "SELECT AMOUNT FROM R_OFFICEPATIENTCASEAMOUNT WHERE OFFICEID = @OfficeID";
                data.ExecuteDataset(ssql, pars, dataset, "ENDDATEBEDTOTAL");

                //期初病人总数

                if (data.DatabaseType == DatabaseType.Oracle)
                {
                    // On Oracle the opening patient total is summed over StartDate's own day only.
                    // For example, StartDate day 1 at 10:00 gives a window from day 1 00:00 to day
                    // 1 23:59:59.
                    pars = new QueryParameterCollection(3);
                    pars.Add("@OfficeID", officeID);
                    pars.Add("@StartDate", StartDate.Date);
                    pars.Add("@EndDate", Convert.ToDateTime(StartDate.ToString("yyyy-MM-dd 23:59:59")));
                }
                else
                {
                    // Outside Oracle the same sum covers StartDate at midnight through EndDate at
                    // midnight, so it spans the whole range rather than the first day.
                    // Registrations timed after EndDate's midnight fall outside it.
                    pars = new QueryParameterCollection(3);
                    pars.Add("@OfficeID", officeID);
                    pars.Add("@StartDate", StartDate.Date);
                    pars.Add("@EndDate", EndDate.Date);
                }

                ssql = "SELECT SUM(BEGINDATEORGPATIENTTOTAL) FROM " + reportName + "  WHERE OFFICEID = @OfficeID AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate";
                data.ExecuteDataset(ssql, pars, dataset, "BEGINDATEORGPATIENTTOTAL");
                //入院病人数
                if (data.DatabaseType == DatabaseType.Oracle)
                {
                    // Admissions use the full range on both dialects. Oracle widens the end to
                    // 23:59:59, while the other dialect stops at EndDate's midnight.
                    pars = new QueryParameterCollection(3);
                    pars.Add("@OfficeID", officeID);
                    pars.Add("@StartDate", StartDate.Date);
                    pars.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                }
                else
                {
                    pars = new QueryParameterCollection(3);
                    pars.Add("@OfficeID", officeID);
                    pars.Add("@StartDate", StartDate.Date);
                    pars.Add("@EndDate", EndDate.Date);
                }

                ssql = "SELECT SUM(INHOSCOUNT) FROM " + reportName + " WHERE OFFICEID = @OfficeID AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate  ";
                data.ExecuteDataset(ssql, pars, dataset, "INHOSCOUNT");
                //入院病人转科数
                if (iIsManual)
                {
                    // The manual path sums the transfer-in figures recorded in the daily report.
                    // It reuses the parameters set for the admission count, so it follows the same
                    // dialect rule for the end bound.
                    ssql = "SELECT SUM(TRANSFERFROMOFFICECOUNT) FROM " + reportName + " WHERE  OFFICEID = @OfficeID AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
                    data.ExecuteDataset(ssql, pars, dataset, "TRANSFERFROMOFFICECOUNT");
                }
                else
                {
                    
                        // The transfer-log path binds a widened end bound on every dialect,
                        // because DEALTIME is compared directly.
                        pars = new QueryParameterCollection(3);
                        pars.Add("@OfficeID", officeID);
                        pars.Add("@StartDate", StartDate.Date);
                        pars.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                        // Transfers whose source and target office are the same are excluded, so
                        // moves within one office do not count as transfers.
                        ssql = " SELECT COUNT(*) FROM H_TRANSFER_OFFICE  WHERE  TRANSFERINOFFICEID = @OfficeID"//为流入科室
                               + " AND DEALTIME >=@StartDate "
                               + "  AND  DEALTIME <=@EndDate  AND TRANSFEROUTOFFICEID <>TRANSFERINOFFICEID ";
                    // Both paths write to TRANSFERFROMOFFICECOUNT, so callers read the figure from
                    // one table name whichever source was used. The manual path returns a SUM and
                    // the log path a COUNT.
                    data.ExecuteDataset(ssql, pars, dataset, "TRANSFERFROMOFFICECOUNT");
                }


                //离院病人治愈数
                pars = new QueryParameterCollection(3);
                // These parameters stay in force for the five outcome counts below. When iIsManual
                // is false they are also the ones the outgoing transfer query binds.
                pars.Add("@OfficeID", officeID);
                pars.Add("@StartDate", StartDate.Date);
                pars.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                // Each outcome literal is matched exactly. A record whose outcome is none of the
                // five literals is counted in none of these tables.
                ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 = '治愈' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "LEAVEHOSSCENE_0_ZY");
                //离院病人好转数
                ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 = '好转' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "LEAVEHOSSCENE_0_HZ");
                //离院病人未愈数
                ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 = '未愈' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "LEAVEHOSSCENE_0_WY");
                //离院病人死亡数
                ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 = '死亡' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "LEAVEHOSSCENE_0_SW");
                //离院病人其他数
                ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 = '其它' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "LEAVEHOSSCENE_0_QT");

                //病人转出科入数
                if (iIsManual)
                {
                    // The manual outgoing count follows the same dialect split as the other
                    // daily-report sums: Oracle widens the end bound to 23:59:59, and the other
                    // dialect stops at EndDate's midnight.
                    if (data.DatabaseType == DatabaseType.Oracle)
                    {
                        pars = new QueryParameterCollection(3);
                        pars.Add("@OfficeID", officeID);
                        pars.Add("@StartDate", StartDate.Date);
                        pars.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                    }
                    else
                    {
                        pars = new QueryParameterCollection(3);
                        pars.Add("@OfficeID", officeID);
                        pars.Add("@StartDate", StartDate.Date);
                        pars.Add("@EndDate", EndDate.Date);
                    }
                    ssql = "SELECT SUM(TRANSFERTOOFFICECOUNT) FROM " + reportName + " WHERE OFFICEID = @OfficeID AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate  ";
                }
                else
                {
                    // Counts transfer-log rows where this office is the source. Moves within a
                    // single office are left out, as in the transfer-in count.
                    ssql = " SELECT COUNT(*) FROM H_TRANSFER_OFFICE  WHERE  TRANSFEROUTOFFICEID = @OfficeID"//为流出科室
                         + " AND DEALTIME >=@StartDate "
                         + " AND DEALTIME <=@EndDate  "
                         + " AND TRANSFEROUTOFFICEID <>TRANSFERINOFFICEID ";
                }

                // One execution serves both branches, so the chosen SQL and parameter set always
                // land in TRANSFERTOOFFICECOUNT.
                data.ExecuteDataset(ssql, pars, dataset, "TRANSFERTOOFFICECOUNT");

                // New parameters for the closing patient count, the unsuitable bed days and,
                // later, the rescue count, again split by dialect.
                if (data.DatabaseType == DatabaseType.Oracle)
                {
                    pars = new QueryParameterCollection(3);
                    pars.Add("@OfficeID", officeID);
                    pars.Add("@StartDate", StartDate.Date);
                    pars.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                }
                else
                {
                    pars = new QueryParameterCollection(3);
                    pars.Add("@OfficeID", officeID);
                    pars.Add("@StartDate", StartDate.Date);
                    pars.Add("@EndDate", EndDate.Date);
                }

                //期末实有病人
                ssql = "SELECT TODAYREMAINCOUNT AS TODAYREMAINCOUNT FROM " + reportName + " WHERE  OFFICEID = @OfficeID AND REGISTERDATETIME >= @StartDate " +
                    " AND REGISTERDATETIME <= @EndDate";
                // Not summed: the table gets one row per daily report record in the window. For
                // example, seven registrations return seven rows, and the caller chooses which one
                // is the closing figure.
                data.ExecuteDataset(ssql, pars, dataset, "TODAYREMAINCOUNT");
                //不适宜床日
                ssql = "SELECT SUM(IMPROPRIATESICKBEDCOUNT) FROM "+reportName+" WHERE OFFICEID = @OfficeID AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate  ";
                // This sum reads reportName. The IMPROPRIATESICKBEDCOUNT methods read
                // R_DYNAMICEFFECTIVEDAILYREPORT instead, so the two can give different totals for
                // the same office and range.
                data.ExecuteDataset(ssql, pars, dataset, "IMPROPRIATESICKBEDCOUNT");

                //出入院病人情况 病情
                pars = new QueryParameterCollection(3);
                // The first-page queries filter on discharge date, so they go back to the widened
                // window on every dialect.
                pars.Add("@OfficeID", officeID);
                pars.Add("@StartDate", StartDate.Date);
                pars.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                ssql = "SELECT SUM(INHOSDAYS) FROM E_PATHOLOGICALFIRSTPAGE WHERE INHOSID <>' ' AND LEAVEOFFICEID = @OfficeID AND LEAVEHOSDATE >= @StartDate AND LEAVEHOSDATE <= @EndDate ";
                // Sums the stay length of every record discharged from the office in the window.
                // The table holds DBNull when nothing matches.
                data.ExecuteDataset(ssql, pars, dataset, "SICKBEDDAYSTOTALFORLEAVEHOS");

                // Counts records whose admission condition is either of the two values listed. The
                // next queries split the same two values apart.
                ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSSCENE <>' ' AND (EPG.INHOSSCENE = '急'OR EPG.INHOSSCENE = '危') AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "DyingCountFORLEAVEHOS");
                //抢救次数
                if (data.DatabaseType == DatabaseType.Oracle)
                {
                    pars = new QueryParameterCollection(3);
                    pars.Add("@OfficeID", officeID);
                    pars.Add("@StartDate", StartDate.Date);
                    pars.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                }
                else
                {
                    pars = new QueryParameterCollection(3);
                    pars.Add("@OfficeID", officeID);
                    pars.Add("@StartDate", StartDate.Date);
                    pars.Add("@EndDate", EndDate.Date);
                }
                ssql = "SELECT SUM(EMERGENCYCOUNT) FROM " + reportName + " WHERE OFFICEID = @OfficeID AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate  ";
                // EMERGENCYCOUNT uses the parameters set just above, so its end bound again
                // depends on the dialect.
                data.ExecuteDataset(ssql, pars, dataset, "EMERGENCYCOUNT");

                // The dataset holds a fixed set of tables. Most hold one row, while
                // TODAYREMAINCOUNT and ENDDATEBEDTOTAL can hold several.
                return dataset;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// 自定义报表医院科室统计报表
        /// 提交报表2013-09-25
        /// </summary>
        /// <param name="offceiName">科室ID</param>
        /// <param name="StartDate">起始日期</param>
        /// <param name="EndDate">终止日期</param>
        /// <returns></returns>
        public DataSet LoadDataFromFirstPageWithSomethingForBATJ_yymjzgzbb(string offceiName, DateTime StartDate, DateTime EndDate)
        {
            try
            {
                string ssql = string.Empty;
                QueryParameterCollection pars;
                DataSet dataset = new DataSet();
                pars = new QueryParameterCollection(3);
                // The value bound as @officeName is compared with OFFICEID in every statement of
                // this method.
                pars.Add("@officeName", offceiName);
                pars.Add("@StartDate", StartDate.Date);
                pars.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));

                //1.1  门急诊工作量
                //总日门诊量
                ssql = "SELECT SUM(CLINICPERSONTIMETOTAL) FROM R_DAILYREPORTOFCLINICWORK  WHERE OFFICEID = @officeName AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
                // Each SUM over R_DAILYREPORTOFCLINICWORK produces one row, holding DBNull when no
                // daily report falls in the window for that office.
                data.ExecuteDataset(ssql, pars, dataset, "CLINICPERSONTIMETOTAL");
                //总日急诊量
                ssql = "SELECT SUM(EMERGENCIESPERSONTIMETOTAL) FROM R_DAILYREPORTOFCLINICWORK  WHERE OFFICEID = @officeName AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "EMERGENCIESPERSONTIMETOTAL");
                //急诊病人死亡数
                ssql = "SELECT SUM(ERGPERSONTIMEDEATHCOUNT) FROM R_DAILYREPORTOFCLINICWORK  WHERE OFFICEID = @officeName AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "ERGPERSONTIMEDEATHCOUNT");
                // OTHEREXAMINE is summed into a table of the same name; it belongs to the same
                // clinic-work block as the three sums before it.
                ssql = "SELECT SUM(OTHEREXAMINE) FROM R_DAILYREPORTOFCLINICWORK  WHERE OFFICEID = @officeName AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "OTHEREXAMINE");


                //门诊工作量
                //挂号人数
                ssql = "SELECT SUM(REGISTRATIONTOTAL) FROM R_DAILYREPORTOFCLINICWORK  WHERE OFFICEID = @officeName AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "REGISTRATIONTOTAL");
                //观察室抢救病人数
                ssql = "SELECT SUM(OBSERVEROOMACCEPTCOUNT) FROM R_DAILYREPORTOFCLINICWORK  WHERE OFFICEID = @officeName AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "OBSERVEROOMACCEPTCOUNT");
                //观察室死亡病人数
                ssql = "SELECT SUM(OBSERVEROOMDEATHCOUNT) FROM R_DAILYREPORTOFCLINICWORK  WHERE OFFICEID = @officeName AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "OBSERVEROOMDEATHCOUNT");
                //门诊医技人次总数 
                //院内医生项目
                //主任医生人次数
                ssql = "SELECT SUM(DIRECTORDOCTORPEOPLECOUNT) FROM R_DAILYREPORTOFCLINICWORK  WHERE OFFICEID = @officeName AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
                // The five doctor-grade sums share the office and window, and each goes into a
                // table named after its column.
                data.ExecuteDataset(ssql, pars, dataset, "DIRECTORDOCTORPEOPLECOUNT");
                //副主任医生人次数
                ssql = "SELECT SUM(ASSISTANTDOCTORPEOPLECOUNT) FROM R_DAILYREPORTOFCLINICWORK  WHERE OFFICEID = @officeName AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "ASSISTANTDOCTORPEOPLECOUNT");
                //主治医生人次数
                ssql = "SELECT SUM(HOSTDOCTORPEOPLECOUNT) FROM R_DAILYREPORTOFCLINICWORK  WHERE OFFICEID = @officeName AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "HOSTDOCTORPEOPLECOUNT");
                //住院医生人次数
                ssql = "SELECT SUM(INHOSDOCTORPEOPLECOUNT) FROM R_DAILYREPORTOFCLINICWORK  WHERE OFFICEID = @officeName AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "INHOSDOCTORPEOPLECOUNT");
                //值班医生人次数
                ssql = "SELECT SUM(STDUTYDOCTORPEOPLECOUNT) FROM R_DAILYREPORTOFCLINICWORK  WHERE OFFICEID = @officeName AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "STDUTYDOCTORPEOPLECOUNT");

                //1.3  病床使用
                //实际开放病床
                //原来这里是根据病区选择直接统计，怎么区分病床现在加了个表来手动维护 2013年07月03日
                pars = new QueryParameterCollection(1);
                // Only the office is bound here, because the bed amount query has no date filter.
                pars.Add("@officeName", offceiName);

                ssql = "SELECT AMOUNT FROM R_OFFICEPATIENTCASEAMOUNT WHERE OFFICEID = @officeName";
                data.ExecuteDataset(ssql, pars, dataset, "ENDDATEBEDTOTAL");

                //入院人数
                switch (data.DatabaseType)
                {
                    //ORACLE
                    case DatabaseType.Oracle:
                        // On Oracle the admissions come from R_INPATIENTDYNAMICDAILYREPORT with
                        // the end widened to 23:59:59.
                        pars = new QueryParameterCollection(3);
                        pars.Add("@officeName", offceiName);
                        pars.Add("@StartDate", StartDate.Date);
                        pars.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                        ssql = "SELECT SUM(INHOSCOUNT) FROM R_INPATIENTDYNAMICDAILYREPORT  WHERE OFFICEID = @officeName AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
                        break;
                    //其它
                    default:
                        // Elsewhere they come from R_INPATIENTDYNAMICEFFECTIVEDAILYREPORT, with
                        // the end bound at EndDate's midnight.
                        pars = new QueryParameterCollection(3);
                        pars.Add("@officeName", offceiName);
                        pars.Add("@StartDate", StartDate.Date);
                        pars.Add("@EndDate", EndDate.Date);
                        ssql = "SELECT SUM(INHOSCOUNT) FROM R_INPATIENTDYNAMICEFFECTIVEDAILYREPORT WHERE OFFICEID = @officeName AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
                        break;
                }
                // A single execution for both branches, so the INHOSCOUNT table always holds the
                // figure from the dialect's table.
                data.ExecuteDataset(ssql, pars, dataset, "INHOSCOUNT");
                //医生工作量
                //统计医生皆在岗工作天数
                pars = new QueryParameterCollection(3);
                // Widened window again, now for the rest of the clinic-work figures on every
                // dialect.
                pars.Add("@officeName", offceiName);
                pars.Add("@StartDate", StartDate.Date);
                pars.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                ssql = "SELECT SUM(CLINICWORKDAYS) FROM R_DAILYREPORTOFCLINICWORK  WHERE OFFICEID = @officeName AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "CLINICWORKDAYS");
                //统计医生每人每天的门诊量，找出最大值、最小值
                ssql = "SELECT MAX(CLINICPERSONTIMETOTAL) FROM R_DAILYREPORTOFCLINICWORK  WHERE OFFICEID = @officeName AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate AND CLINICPERSONTIMETOTAL <>0";
                data.ExecuteDataset(ssql, pars, dataset, "MAX_CLINICPERSONTIMETOTAL");
                // The same zero filter matters most for the minimum: the totals 0, 12 and 30 give
                // 12, not 0. When every row in the window is zero, the table holds DBNull.
                ssql = "SELECT MIN(CLINICPERSONTIMETOTAL) FROM R_DAILYREPORTOFCLINICWORK  WHERE  OFFICEID = @officeName AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate AND CLINICPERSONTIMETOTAL <>0";
                data.ExecuteDataset(ssql, pars, dataset, "MIN_CLINICPERSONTIMETOTAL");
                //2.1　抢救
                ssql = "SELECT sum(RESCUECCOUNT) FROM R_DAILYREPORTOFCLINICWORK  WHERE  OFFICEID = @officeName AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "RESCUECCOUNT");
                ssql = "SELECT sum(RESCUECSUCCESSCOUNT) FROM R_DAILYREPORTOFCLINICWORK  WHERE  OFFICEID = @officeName AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "RESCUECSUCCESSCOUNT");
                //3.1　会诊
                ssql = "SELECT SUM(REGISTERCOUNT) FROM R_DAILYREPORTOFCLINICWORK  WHERE OFFICEID = @officeName AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "REGISTERCOUNT");
                //主治医生住院医疗工作总时数
                ssql = "SELECT SUM(ASSISTANTDOCTORWORKHOUR) FROM R_DAILYREPORTOFCLINICWORK  WHERE OFFICEID = @officeName AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
                // The sum of ASSISTANTDOCTORWORKHOUR goes into a table named HOURCOUNT, not after
                // its column, so callers must read it by that name.
                data.ExecuteDataset(ssql, pars, dataset, "HOURCOUNT");
                return dataset;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// 自定义报表医院科室统计报表
        /// 提交报表2013-09-25
        /// </summary>
        /// <param name="officeID">科室ID</param>
        /// <param name="StartDate">起始日期</param>
        /// <param name="EndDate">终止日期</param>
        /// <returns></returns>
        public DataSet LoadDataFromFirstPageWithSomethingForBATJ_zybrlyjwzqjbb(string officeID, DateTime StartDate, DateTime EndDate)
        {
            try
            {
                string ssql = string.Empty;
                QueryParameterCollection pars;
                DataSet dataset = new DataSet();

                pars = new QueryParameterCollection(3);
                pars.Add("@officeID", officeID);
                pars.Add("@StartDate", StartDate.Date);
                pars.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                //入院病人救治情况
                ssql = "SELECT SUM(EPG.SALVECOUNT) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSSCENE <>' ' AND (EPG.INHOSSCENE = '急' OR EPG.INHOSSCENE = '危') AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "SALVECOUNT_BJ_BW");
                ssql = "SELECT SUM(EPG.SUCCESCOUNT) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSSCENE <>' ' AND (EPG.INHOSSCENE = '急' OR EPG.INHOSSCENE = '危') AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "SUCCESCOUNT_BJ_BW");

                //出院情况_病情一般
                ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 = '治愈' AND EPG.INHOSSCENE <>' ' AND EPG.INHOSSCENE = '急' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "LEAVEHOSSCENE_0_BJ_ZY");
                ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 = '好转' AND EPG.INHOSSCENE <>' ' AND EPG.INHOSSCENE = '急' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "LEAVEHOSSCENE_0_BJ_HZ");
                ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 = '未愈' AND EPG.INHOSSCENE <>' ' AND EPG.INHOSSCENE = '急' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "LEAVEHOSSCENE_0_BJ_WY");
                ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 = '死亡' AND EPG.INHOSSCENE <>' ' AND EPG.INHOSSCENE = '急' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "LEAVEHOSSCENE_0_BJ_SW");

                // "Other" means any outcome outside the four named ones, including the literal
                // other value. Records with a NULL outcome fail every comparison and are not
                // counted.
                ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE ((EPG.LEAVEHOSSCENE_0 <> '治愈' AND EPG.LEAVEHOSSCENE_0 <> '好转' AND EPG.LEAVEHOSSCENE_0 <> '未愈' AND EPG.LEAVEHOSSCENE_0 <> '死亡') OR EPG.LEAVEHOSSCENE_0 = '其它') AND EPG.INHOSSCENE <>' ' AND EPG.INHOSSCENE = '急' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "LEAVEHOSSCENE_0_BJ_QT");
                //病床日数
                ssql = "SELECT SUM(EPG.INHOSDAYS) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSSCENE <>' ' AND EPG.INHOSSCENE = '急' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                // Bed days for the first admission condition only. The matching figure for the
                // second condition comes later under the _bw table name.
                data.ExecuteDataset(ssql, pars, dataset, "SickbedDaysTotalFORInHosScene_bj");

                //出院情况_病情危重
                ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 = '治愈' AND EPG.INHOSSCENE <>' ' AND EPG.INHOSSCENE = '危' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "LEAVEHOSSCENE_0_BW_ZY");
                ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 = '好转' AND EPG.INHOSSCENE <>' ' AND EPG.INHOSSCENE = '危' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "LEAVEHOSSCENE_0_BW_HZ");
                ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.LEAVEHOSSCENE_0 = '未愈' AND EPG.INHOSSCENE <>' ' AND EPG.INHOSSCENE = '危' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "LEAVEHOSSCENE_0_BW_WY");
                ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 = '死亡' AND EPG.INHOSSCENE <>' ' AND EPG.INHOSSCENE = '危' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "LEAVEHOSSCENE_0_BW_SW");
                ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE ((EPG.LEAVEHOSSCENE_0 <> '治愈' AND EPG.LEAVEHOSSCENE_0 <> '好转' AND EPG.LEAVEHOSSCENE_0 <> '未愈' AND EPG.LEAVEHOSSCENE_0 <> '死亡' ) OR EPG.LEAVEHOSSCENE_0 = '其它') AND EPG.INHOSSCENE <>' ' AND EPG.INHOSSCENE = '危' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "LEAVEHOSSCENE_0_BW_QT");
                //病床日数
                ssql = "SELECT SUM(EPG.INHOSDAYS) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSSCENE <>' ' AND EPG.INHOSSCENE = '危' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                // Bed days for the second admission condition. Together with the _bj figure, it
                // covers every record with either condition.
                data.ExecuteDataset(ssql, pars, dataset, "SickbedDaysTotalFORInHosScene_bw");

                //病人来源构成
                ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.ORIGINOFLEAVEHOS  = '本市本区' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                // The four origin counts use the same literals as InhosPatientOriginAll. A record
                // with any other origin value, or a NULL one, is counted in none of the four
                // tables.
                data.ExecuteDataset(ssql, pars, dataset, "LocalCityLocalSkirtTotal");
                ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.ORIGINOFLEAVEHOS  = '本市外区'  AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "LocalCityOutSkirtTotal");
                ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.ORIGINOFLEAVEHOS  = '本省外市(县)' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "LocalProvinceOtherCityTotal");
                ssql = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.ORIGINOFLEAVEHOS  = '外省市'  AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "OtherProvinceOtherCityTotal");

                return dataset;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// Total discharges for one office across the four origin categories. Records with any
        /// other origin value, or none, are not included.
        /// </summary>
        public int InhosPatientOriginAll(string officeID, DateTime StartDate, DateTime EndDate)
        {
            try
            {
                int iAll = 0;
                int iLCLS = 0;
                int iLCOS = 0;
                int iLPOC = 0;
                int iOPOC = 0;
                string ssql = string.Empty;
                QueryParameterCollection pars;
                DataSet dataset = new DataSet();
                // One parameter set serves all four origin queries in this method.
                pars = new QueryParameterCollection(3);
                pars.Add("@officeID", officeID);
                pars.Add("@StartDate", StartDate.Date);
                pars.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                //病人来源构成
                ssql = "SELECT COUNT(EPG.INHOSID) AS LCLS FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.ORIGINOFLEAVEHOS  = '本市本区' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "LocalCityLocalSkirtTotal");
                // COUNT always returns exactly one row, even when nothing matches, so Rows[0] is
                // always present and never DBNull.
                iLCLS = Convert.ToInt32(dataset.Tables["LocalCityLocalSkirtTotal"].Rows[0]["LCLS"]);
                ssql = "SELECT COUNT(EPG.INHOSID) AS LCOS FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.ORIGINOFLEAVEHOS  = '本市外区'  AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "LocalCityOutSkirtTotal");
                iLCOS = Convert.ToInt32(dataset.Tables["LocalCityOutSkirtTotal"].Rows[0]["LCOS"]);
                ssql = "SELECT COUNT(EPG.INHOSID) AS LPOC FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.ORIGINOFLEAVEHOS  = '本省外市(县)' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "LocalProvinceOtherCityTotal");
                iLPOC = Convert.ToInt32(dataset.Tables["LocalProvinceOtherCityTotal"].Rows[0]["LPOC"]);
                ssql = "SELECT COUNT(EPG.INHOSID) AS OPOC FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.ORIGINOFLEAVEHOS  = '外省市'  AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "OtherProvinceOtherCityTotal");
                iOPOC = Convert.ToInt32(dataset.Tables["OtherProvinceOtherCityTotal"].Rows[0]["OPOC"]);
                // For example, origin counts of 3, 2, 1 and 0 give 6.
                iAll = iLCLS + iLCOS + iLPOC + iOPOC;
                return iAll;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }
        /// <summary>
        /// Same total as above across all offices.
        /// </summary>
        public int InhosPatientOriginAll(DateTime StartDate, DateTime EndDate)
        {
            try
            {
                int iAll = 0;
                int iLCLS = 0;
                int iLCOS = 0;
                int iLPOC = 0;
                int iOPOC = 0;
                string ssql = string.Empty;
                QueryParameterCollection pars;
                DataSet dataset = new DataSet();
                // No office parameter, so the four counts cover every discharge in the window.
                pars = new QueryParameterCollection(2);
                pars.Add("@StartDate", StartDate.Date);
                pars.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                //病人来源构成
                ssql = "SELECT COUNT(EPG.INHOSID) AS LCLS FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.ORIGINOFLEAVEHOS  = '本市本区' AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "LocalCityLocalSkirtTotal");
                iLCLS = Convert.ToInt32(dataset.Tables["LocalCityLocalSkirtTotal"].Rows[0]["LCLS"]);
                ssql = "SELECT COUNT(EPG.INHOSID) AS LCOS FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.ORIGINOFLEAVEHOS  = '本市外区' AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "LocalCityOutSkirtTotal");
                iLCOS = Convert.ToInt32(dataset.Tables["LocalCityOutSkirtTotal"].Rows[0]["LCOS"]);
                ssql = "SELECT COUNT(EPG.INHOSID) AS LPOC FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.ORIGINOFLEAVEHOS  = '本省外市(县)' AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "LocalProvinceOtherCityTotal");
                iLPOC = Convert.ToInt32(dataset.Tables["LocalProvinceOtherCityTotal"].Rows[0]["LPOC"]);
                ssql = "SELECT COUNT(EPG.INHOSID) AS OPOC FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.ORIGINOFLEAVEHOS  = '外省市' AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "OtherProvinceOtherCityTotal");
                iOPOC = Convert.ToInt32(dataset.Tables["OtherProvinceOtherCityTotal"].Rows[0]["OPOC"]);
                iAll = iLCLS + iLCOS + iLPOC + iOPOC;
                // For example, counts of 3, 2, 1 and 0 return 6, the same way the office overload
                // adds them.
                return iAll;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// 自定义报表医院科室统计报表
        /// 提交报表2013-09-25
        /// </summary>
        /// <param name="officeID">科室ID</param>
        /// <param name="StartDate">起始日期</param>
        /// <param name="EndDate">终止日期</param>
        /// <returns></returns>
        public DataSet LoadDataFromFirstWithSomethingForBATJ_yyssqkbb(string officeID, DateTime StartDate, DateTime EndDate)
        {
            try
            {
                string ssql = string.Empty;
                QueryParameterCollection pars;
                DataSet dataset = new DataSet();
                // All the incision, operation, stay and death counts in this method share these
                // three parameters except where noted.
                pars = new QueryParameterCollection(3);
                pars.Add("@officeID", officeID);
                pars.Add("@StartDate", StartDate.Date);
                pars.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));

                //一、临床类科室本月手术情况
                //临床科室
                //医院合计
                //切口
                //手术级别II+III切口数
                ssql = "SELECT COUNT(EPG.INHOSID) AS COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE (EPG.CUT_0  = 'II'OR EPG.CUT_0  = 'III') " +
                    "AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                // Looks only at the first incision slot, CUT_0, and counts each record once when
                // it holds either of the two listed grades.
                data.ExecuteDataset(ssql, pars, dataset, "CUT0IsIIORIIITotalOfCLINIC");
                //手术级别I切口数
                ssql = "SELECT COUNT(EPG.INHOSID) AS COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.CUT_0  = 'I' " +
                    "AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "CUT0IsITotalOfCLINIC");


                //住院病区合计
                //切口
                //手术级别II+III切口数
                ssql = "SELECT COUNT(EPG.INHOSID) AS COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE (EPG.CUT_0  = 'II'OR EPG.CUT_0  = 'III') " +
                    "AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "CUT0IsIIORIIITotalOfINHOS");
                //手术级别I切口数
                ssql = "SELECT COUNT(EPG.INHOSID) AS COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.CUT_0  = 'I' " +
                    "AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "CUT0IsITotalOfINHOS");


                //包含所有级别
                //手术次数
                ssql = "SELECT SUM(COUNTER) FROM ( "
                    + "SELECT COUNT(EPG.INHOSID) AS COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.OPSHANDLENO_0 <> ' 'AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate " +
                    " UNION ALL " +
                    "SELECT COUNT(EPG.INHOSID) AS COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.OPSHANDLENO_1 <> ' ' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate " +
                    " UNION ALL " +
                    "SELECT COUNT(EPG.INHOSID) AS COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.OPSHANDLENO_2 <> ' ' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate " +
                    " UNION ALL " +
                    "SELECT COUNT(EPG.INHOSID)  COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.opshandleno_3 <> ' ' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate " +
                    " )T";
                // Each branch counts the records with a non-blank operation number in one of the
                // four slots, and the outer SUM adds them up. UNION ALL keeps equal counts; a
                // plain UNION would merge two branches that both return, say, 3. For example, 5,
                // 2, 0 and 0 give 7.
                data.ExecuteDataset(ssql, pars, dataset, "OPSHANDLENO_0_TimesTotal");
                //手术人数
                ssql = " SELECT COUNT(EPG.INHOSID) AS COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE OPSHANDLENO_0 <> ' ' AND cut_0 <> ' ' " +
                    "AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                // Counts records, not operations, and needs both the first operation number and
                // the first incision grade to be non-blank. A record with four operations adds 4
                // to the times total but only 1 here.
                data.ExecuteDataset(ssql, pars, dataset, "OPSHANDLENO_0_NumberTotal");
                //出院者占有床日
                ssql = " SELECT SUM(EPG.INHOSDAYS) AS COUNTER  FROM E_PATHOLOGICALFIRSTPAGE  EPG " +
                    "WHERE EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                // No blank filter here: every record discharged from the office in the window adds
                // its INHOSDAYS.
                data.ExecuteDataset(ssql, pars, dataset, "INHOSDAYSTotal");

                //术后治疗天数
                switch (data.DatabaseType)
                {
                    //ORACLE
                    case DatabaseType.Oracle:
                        //术后治疗天数
                        ssql = " SELECT SUM(TRUNC(EPG.LEAVEHOSDATE) - TRUNC(EPG.OPSDATE_0)) AS DAYSOFAFTEROPS FROM E_PATHOLOGICALFIRSTPAGE  EPG " +
                    "WHERE EPG.OPSHANDLENO_0 <> ' '  AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                        // TRUNC compares whole days. For example, surgery on day 7 at 22:00 and
                        // discharge on day 10 at 09:00 add 3. Only records with a first operation
                        // number count.
                        data.ExecuteDataset(ssql, pars, dataset, "DAYSOFAFTEROPSTotal");
                        //术前治疗天数
                        ssql = " SELECT SUM (TRUNC(EPG.OPSDATE_0) - TRUNC(EPG.ENTEROFFICEDATE)) AS DAYSOFBEFOREOPS FROM E_PATHOLOGICALFIRSTPAGE  EPG " +
                    "WHERE EPG.OPSHANDLENO_0 <> ' '  AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                        // Pre-operative days run from office entry to the first operation date,
                        // using the same TRUNC day arithmetic and the same record filter.
                        data.ExecuteDataset(ssql, pars, dataset, "DAYSOFBEFOREOPSTotal");
                        break;
                    default:
                        //术后治疗天数
                        ssql = " SELECT SUM(DAYS(EPG.LEAVEHOSDATE) - DAYS(EPG.OPSDATE_0)) AS DAYSOFAFTEROPS FROM E_PATHOLOGICALFIRSTPAGE  EPG " +
                    "WHERE EPG.OPSHANDLENO_0 <> ' '  AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                        // The non-Oracle branch computes both day totals with DAYS() differences,
                        // using the same record filter and table names as the Oracle branch.
                        data.ExecuteDataset(ssql, pars, dataset, "DAYSOFAFTEROPSTotal");
                        //术前治疗天数
                        ssql = " SELECT SUM (DAYS(EPG.OPSDATE_0) - DAYS(EPG.ENTEROFFICEDATE)) AS DAYSOFBEFOREOPS FROM E_PATHOLOGICALFIRSTPAGE  EPG " +
                    "WHERE EPG.OPSHANDLENO_0 <> ' '  AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                        data.ExecuteDataset(ssql, pars, dataset, "DAYSOFBEFOREOPSTotal");
                        break;
                }
                
                //手术级别I切口数
                ssql = " SELECT COUNT (EPG.INHOSID) AS COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.CUT_0  = 'I' " +
                    " AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "CUTALLIsITotal");

                //Ａ级
                ssql = "SELECT COUNT(EPG.INHOSID) AS COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE ((EPG.CUT_0  = 'I' AND EPG.CLOSEUP_0 = '甲' ) " +
                        "OR (EPG.CUT_1  = 'I' AND EPG.CLOSEUP_1 = '甲') " +
                        "OR (EPG.CUT_2  = 'I' AND EPG.CLOSEUP_2 = '甲') " +
                        "OR (EPG.CUT_3  = 'I' AND EPG.CLOSEUP_3 = '甲' ) " +
                        ") AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                // A record counts once if any of its four slots pairs the first incision grade
                // with the listed healing grade. Matches in slots 0 and 2 still add 1.
                data.ExecuteDataset(ssql, pars, dataset, "CUT0IsIandCLOSEUP_0IsJIATotal");
                //Ｂ级
                ssql = "SELECT COUNT(EPG.INHOSID) AS COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.CUT_0  = 'I' AND " +
                    " (EPG.CLOSEUP_0 = '乙' OR EPG.CLOSEUP_0 = '丙') " +
                    " AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                // Only slot 0 is examined here, with either of the two other healing grades.
                data.ExecuteDataset(ssql, pars, dataset, "CUT0IsIandCLOSEUP_0IsYIorBINGTotal");

                //护理类
                ssql = "SELECT COUNT(EPG.INHOSID) AS COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.SYNDROME_0 <> ' ' " +
                    "AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                // Counts records with any non-blank first entry in SYNDROME_0.
                data.ExecuteDataset(ssql, pars, dataset, "SYNDROME_0Total");

                //死亡病例中
                //麻醉
                ssql = "SELECT COUNT(EPG.INHOSID) AS COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.DIEDCASE ='麻醉' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                // The four death-case tables each match DIEDCASE against one exact literal, so a
                // record falls into at most one of them.
                data.ExecuteDataset(ssql, pars, dataset, "DIEDCASEIsMAZUITotal");
                //手术中
                ssql = "SELECT COUNT(EPG.INHOSID) AS COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.DIEDCASE ='手术中' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "DIEDCASEIsInOPSTotal");
                //手术后
                ssql = "SELECT COUNT(EPG.INHOSID) AS COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.DIEDCASE ='手术后十日以上' AND EPG.LEAVEOFFICEID  = @OfficeID" +
                    " AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "DIEDCASEIsAfterOPSTotal");
                //手术后
                ssql = "SELECT COUNT(EPG.INHOSID) AS COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.DIEDCASE ='手术后十日内' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate " +
                    "AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(ssql, pars, dataset, "DIEDCASEIsInTenDaysTotal");


                // Most tables hold one row with a count, while the day-sum tables hold DBNull when
                // no record matches.
                return dataset;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }
        #endregion

        #region 妇计统计 
        /// <summary>
        /// Builds one row per office by stacking four sources. Each source fills its own measures
        /// and puts 0 in the rest, and the outer GROUP BY sums them. COALESCE turns missing sums
        /// into 0.
        /// </summary>
        public DataSet Rep_mzzygzl_Week(DateTime StartDate, DateTime EndDate)
        {
            try
            {
                SqlStruct SqlStructEntity = new SqlStruct();
                QueryParameterCollection parameters;
                DataSet TheUserTableRowsCountEntity = new DataSet();
                switch (data.DatabaseType)
                {
                    case DatabaseType.Oracle:
                        // The third branch reads remaining patients only from registrations on
                        // EndDate's calendar day, comparing TO_CHAR day strings. The fourth adds
                        // every office in R_OFFICEPATIENTCASEAMOUNT with no date filter, so those
                        // offices appear even without activity. For example, a branch row with MZ
                        // 120 and another with AMOUNT 40 combine into one office row with MZ 120,
                        // AMOUNT 40 and zeros elsewhere.
                        SqlStructEntity.SqlString = " SELECT A.OFFICEID,COALESCE(SUM(A.ZJ),0) AS ZJ,COALESCE(SUM(A.MZ),0) AS MZ,COALESCE(SUM(A.JZ),0) AS JZ, " +
                            " COALESCE(SUM(A.TODAYREMAINCOUNT),0) AS TODAYREMAINCOUNT,COALESCE(SUM(A.AMOUNT),0) AS AMOUNT,COALESCE(SUM(A.IMPROPRIATESICKBEDCOUNT),0) AS IMPROPRIATESICKBEDCOUNT FROM " +
                            " ( " +
                            " SELECT OFFICEID,SUM(OTHEREXAMINE) AS ZJ,SUM(CLINICPERSONTIMETOTAL)AS MZ,SUM(EMERGENCIESPERSONTIMETOTAL) AS JZ, " +
                            " 0 AS TODAYREMAINCOUNT,0 AS AMOUNT,0 AS IMPROPRIATESICKBEDCOUNT " +
                            " FROM R_DAILYREPORTOFCLINICWORK " +
                            " WHERE  REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate " +
                            " GROUP BY OFFICEID " +
                            " UNION " +
                            " SELECT OFFICEID,0 AS ZJ,0 AS MZ,0 AS JZ,0 AS TODAYREMAINCOUNT,0 AS AMOUNT,SUM(IMPROPRIATESICKBEDCOUNT) AS IMPROPRIATESICKBEDCOUNT " +
                            " FROM R_INPATIENTDYNAMICDAILYREPORT " +
                            " WHERE  REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate " +
                            " GROUP BY OFFICEID " +
                            " UNION " +
                            " SELECT OFFICEID,0 AS ZJ,0 AS MZ,0 AS JZ,TODAYREMAINCOUNT AS TODAYREMAINCOUNT,0 AS AMOUNT,0 AS IMPROPRIATESICKBEDCOUNT " +
                            " FROM R_INPATIENTDYNAMICDAILYREPORT " +
                            " WHERE   TO_CHAR(REGISTERDATETIME,'yyyy-mm-dd') = TO_CHAR(@EndDate,'yyyy-mm-dd') " +
                            " UNION " +
                            " SELECT OFFICEID,0 AS ZJ,0 AS MZ,0 AS JZ,0 AS TODAYREMAINCOUNT,AMOUNT AS AMOUNT,0 AS IMPROPRIATESICKBEDCOUNT " +
                            " FROM R_OFFICEPATIENTCASEAMOUNT " +
                            " )A " +
                            " GROUP BY A.OFFICEID ";
                        // Oracle compares REGISTERDATETIME directly, so the end bound is widened
                        // to 23:59:59 of EndDate.
                        parameters = new QueryParameterCollection(2);
                        parameters.Add("@StartDate", StartDate.Date);
                        parameters.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                        break;
                    default:
                        // Same four-branch layout, reading R_INPATIENTDYNAMICEFFECTIVEDAILYREPORT
                        // and comparing DATE(REGISTERDATETIME) with the bound days.
                        SqlStructEntity.SqlString = " SELECT A.OFFICEID,COALESCE(SUM(A.ZJ),0) AS ZJ,COALESCE(SUM(A.MZ),0) AS MZ,COALESCE(SUM(A.JZ),0) AS JZ, " +
                            " COALESCE(SUM(A.TODAYREMAINCOUNT),0) AS TODAYREMAINCOUNT,COALESCE(SUM(A.AMOUNT),0) AS AMOUNT,COALESCE(SUM(A.IMPROPRIATESICKBEDCOUNT),0) AS IMPROPRIATESICKBEDCOUNT FROM " +
                            " ( " +
                            " SELECT OFFICEID,SUM(OTHEREXAMINE) AS ZJ,SUM(CLINICPERSONTIMETOTAL)AS MZ,SUM(EMERGENCIESPERSONTIMETOTAL) AS JZ, " +
                            " 0 AS TODAYREMAINCOUNT,0 AS AMOUNT,0 AS IMPROPRIATESICKBEDCOUNT " +
                            " FROM R_DAILYREPORTOFCLINICWORK " +
                            " WHERE  DATE(REGISTERDATETIME) >= @STARTDATE AND DATE(REGISTERDATETIME) <= @ENDDATE " +
                            " GROUP BY OFFICEID " +
                            " UNION " +
                            " SELECT OFFICEID,0 AS ZJ,0 AS MZ,0 AS JZ,0 AS TODAYREMAINCOUNT,0 AS AMOUNT,SUM(IMPROPRIATESICKBEDCOUNT) AS IMPROPRIATESICKBEDCOUNT " +
                            " FROM R_INPATIENTDYNAMICEFFECTIVEDAILYREPORT " +
                            " WHERE  DATE(REGISTERDATETIME) >= @STARTDATE AND DATE(REGISTERDATETIME) <= @ENDDATE " +
                            " GROUP BY OFFICEID " +
                            " UNION " +
                            " SELECT OFFICEID,0 AS ZJ,0 AS MZ,0 AS JZ,TODAYREMAINCOUNT AS TODAYREMAINCOUNT,0 AS AMOUNT,0 AS IMPROPRIATESICKBEDCOUNT " +
                            " FROM R_INPATIENTDYNAMICEFFECTIVEDAILYREPORT " +
                            " WHERE  DATE(REGISTERDATETIME) = @ENDDATE " +
                            " UNION " +
                            " SELECT OFFICEID,0 AS ZJ,0 AS MZ,0 AS JZ,0 AS TODAYREMAINCOUNT,AMOUNT AS AMOUNT,0 AS IMPROPRIATESICKBEDCOUNT " +
                            " FROM R_OFFICEPATIENTCASEAMOUNT " +
                            " )A " +
                            " GROUP BY A.OFFICEID ";
                        parameters = new QueryParameterCollection(2);
                        // Here the dates are bound without a time part because the SQL compares
                        // DATE(REGISTERDATETIME), so whole days match at both ends.
                        parameters.Add("@STARTDATE", StartDate.Date);
                        parameters.Add("@ENDDATE", EndDate.Date);
                        break;
                }

                // The result table R_GZLWeek has one row for each OFFICEID found in any branch,
                // with the six measures as zero-filled sums.
                data.ExecuteDataset(SqlStructEntity.SqlString, parameters, TheUserTableRowsCountEntity, "R_GZLWeek");
                return TheUserTableRowsCountEntity;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 病理统计报表
        #region 动态存储过程
        /// <summary>
        /// 病理相关数据报表(HIS10005202)
        /// </summary>
        /// <param name="ProcName"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public DataSet PathologicalStatisticsReport_Proc(string ProcName, DateTime StartDate, DateTime EndDate)
        {
            try
            {
                // Two parameters for the procedure. Their names must match what the procedure
                // declares.
                QueryParameterCollection parameters;
                DataSet DataSetEntity = new DataSet();
                parameters = new QueryParameterCollection(2);
                parameters.Add("@STARTDATE", StartDate);
                parameters.Add("@ENDDATE", EndDate);
                // ProcName is run as a stored procedure name. That procedure must accept
                // @STARTDATE and @ENDDATE. The dates are passed exactly as received, with no
                // widening to whole days.
                data.ExecuteDataset(CommandType.StoredProcedure, ProcName, parameters, DataSetEntity, "R_USERDATATABLE");
                // The procedure's result goes under the table name R_USERDATATABLE, the same name
                // the entity methods use, whatever columns the procedure returns.
                return DataSetEntity;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
        #endregion

    }
}
