/*
 * Builds a per-office statistics report from first-page case data and saves one row per report
 * field. ReportComputeFromFirstPage loads the field descriptions for ReportID, initializes the
 * field list, then calls ProcessReportDate_BATJ_yygzbb. That method either queries every office
 * the office list returns or handles the single office named in the parameters. For each office a
 * DAO returns a DataSet of named tables read by column 0, and ProcessDataSet_BATJ_yygzbb turns it
 * into rows of counts, totals and ratios. The derived values reuse local running values, so table
 * order and field-list order decide what each derived field sees; each office's rows go to
 * SavaReportData.
 */
using System;
using System.Data;
using BusinessRules.His.PatientCase.ReportBase;
using Sylatro.ExceptionManagement;
using Sylatro.Data;

using EntityDAO.His.PatientCase.ReportCommon;
using EntityData.His.PatientCase.ReportCommon;

namespace BusinessRules.His.PatientCase.ReportObjects.Hospital_BellaNex
{
	/// <summary>
	/// 各科室工作情况报表
	/// </summary>
	public class Report_BATJ_yygzbb : AbstractStrategy
	{
		/// <summary>
		/// Backs ReportName; filled by the one-argument constructor or the property setter.
		/// </summary>
		public string _reportName	= null;
		/// <summary>
		/// Backs ReportID. ReportComputeFromFirstPage looks up field descriptions by this value
		/// rather than by reportParams[0], and nothing in this class assigns it except the property
		/// setter, so callers set it before that call.
		/// </summary>
		public string _ReportID		= null;
		public Report_BATJ_yygzbb()
		{
		}

		/// <summary>
		/// Stores the given name as ReportName; ReportID still has to be set through its property.
		/// </summary>
		public Report_BATJ_yygzbb(string reportName)
		{
			this._reportName = reportName;
		}

		#region Property...
		public override string ReportID
		{
			get{return _ReportID;}
			set{_ReportID = value;}
		}

		public override string ReportName
		{
			get{return _reportName;}
			set{_reportName = value;}
		}
		#endregion

		#region AbstractStrategy 成员
		/// <summary>
		/// Always returns null: this strategy writes its output through SavaReportData from
		/// ReportComputeFromFirstPage instead of returning a DataSet.
		/// </summary>
		public override DataSet ReportCompute(params object[] reportParams)
		{
			DataSet dataResult = null;
			
			return dataResult;
		}

		/// <summary>
		/// The entry point that does the work. Field descriptions for _ReportID are loaded and
		/// handed to Initalize_fieldList. The parameters then pass unchanged to
		/// ProcessReportDate_BATJ_yygzbb, whose row builder walks FieldList. Nothing is returned;
		/// results are saved office by office.
		/// </summary>
		public override void ReportComputeFromFirstPage(params object[] reportParams)
		{
			DataSet tableFieldNameOfFieldDescriptionTable = null;
			FieldDescriptionTableDAO dao = new FieldDescriptionTableDAO(this.DataAccess);
			
			// The lookup key is the ReportID property, not reportParams[0]; if _ReportID was never
			// set, null is passed to the DAO.
			tableFieldNameOfFieldDescriptionTable = dao.FindR_FieldDescriptionTableFieldsByName(this._ReportID);
			
			this.Initalize_fieldList(tableFieldNameOfFieldDescriptionTable);	//为输出列赋以初始值
			
			this.ProcessReportDate_BATJ_yygzbb(reportParams);
		}

		/// <summary>
		/// Always returns null; this strategy produces nothing at this level.
		/// </summary>
		public override DataSet ReportComputeFromFirstPage_Level2(params object[] reportParams)
		{
			return null;
		}

		/// <summary>
		/// Unpacks the parameter array, opens the connection and runs the per-office computation.
		/// Expected layout: [0] report ID, [1] a table-name string, [2] start and [3] end as boxed
		/// DateTime, [4] operator, [6] office name, [7] office ID or an empty string, [8] a bool
		/// passed to the data query. Slot 5 is not read. The same array is forwarded to
		/// ProcessDataSet_BATJ_yygzbb, which reads slots 0 to 4 itself.
		/// </summary>
		public void ProcessReportDate_BATJ_yygzbb(params object[] reportParams)
		{
			string reportID			= reportParams.GetValue(0).ToString();
			string inputTableName	= reportParams.GetValue(1).ToString();
			// These are unboxing casts: slots 2 and 3 must hold DateTime and slot 8 a bool, or an
			// InvalidCastException is thrown before the connection is opened.
			DateTime startTime		= (DateTime)reportParams.GetValue(2);
			DateTime endTime		= (DateTime)reportParams.GetValue(3);
			string operater			= reportParams.GetValue(4).ToString();
			string officeName		= reportParams.GetValue(6).ToString();
			// An empty string here selects the all-offices branch below; any other value is used
			// directly as the single office ID.
			string strIncludeChildOffice= reportParams.GetValue(7).ToString();
			bool IsCurInHosOrg		= (bool)reportParams.GetValue(8);
			
			// Maps each "officeID|officeName" key to that office's query result, so loading and
			// processing run as two separate passes.
			HashtableSet hst = null;
			Sylatro.Data.IDataAccess dataAccess = this.DataAccess; 			
			
			// Opened before the try. Once Open succeeds, the finally block closes the connection
			// on every path, including exceptions from the DAO calls or from SavaReportData.
			dataAccess.Open();
			try
			{
				DataSet firstPageData;
				EntityDAO.His.PatientCase.ReportCommon.Hospital_BellaNex.UserDataTableDAO udtdao = new EntityDAO.His.PatientCase.ReportCommon.Hospital_BellaNex.UserDataTableDAO(dataAccess);
				if (strIncludeChildOffice == string.Empty)
				{
					// Loads the office list; each row supplies OFFICEID and OFFICE, both trimmed
					// before use.
					DataSet allOfficeDataSet = udtdao.LoadOfficesFromT_OFFICE_For_Dtlx();
					
					// Sized from the office count; with no offices the map stays empty and nothing
					// is saved.
					hst = new HashtableSet(allOfficeDataSet.Tables[0].Rows.Count);
					foreach (DataRow dr in allOfficeDataSet.Tables[0].Rows)
					{
						string strOfficeID = dr["OFFICEID"].ToString().Trim();
						string strOfficeName = dr["OFFICE"].ToString().Trim();
						// Key format "id|name", e.g. "0102|Surgery". It is split apart again
						// below, where the ID is the text before the first "|" and the name is the
						// text between the first and second "|".
						string officeInfo = strOfficeID + "|" + strOfficeName;
						// One data query per office, using the same date range and the slot 8 bool
						// for every office.
						firstPageData = udtdao.LoadDataFromFirstPageWithSomethingForBATJ_yygzbb(strOfficeID, startTime, endTime, IsCurInHosOrg);					
						hst.Add(officeInfo, firstPageData);
					}
					
					if (hst.Count > 0)
					{
						// Each enumerated item is used as a key: Value returns the DataSet stored
						// under it, and the key is split back into ID and name.
						foreach (string officeInfo in hst)
						{
							string officeID = officeInfo.Split('|')[0];
							string officeName2 = officeInfo.Split('|')[1];
							// Every office is built into its own table and saved before the next
							// one, so USERDATAID numbering restarts at 1 for each office.
							SavaReportData(ProcessDataSet_BATJ_yygzbb((DataSet)hst.Value(officeInfo), officeID, officeName2, reportParams));
						}
					}
				}
				else
				{
					// On the single-office path, the slot 7 value serves as the query's office ID
					// and as the ID written into the rows. The display name comes from slot 6.
					firstPageData = udtdao.LoadDataFromFirstPageWithSomethingForBATJ_yygzbb(strIncludeChildOffice, startTime, endTime, IsCurInHosOrg);
					SavaReportData(ProcessDataSet_BATJ_yygzbb(firstPageData, strIncludeChildOffice, officeName, reportParams));
				}
			}					

			catch(Exception e)
			{
				// Any failure, whether in loading, processing or saving, is rethrown as
				// LogonException. It carries the original message and holds the original exception
				// as its inner exception.
				throw new LogonException(e.Message,e);
			}

			finally
			{
				// Runs after success or failure and releases the connection opened above.
				dataAccess.Close();					
			}
		}

		#endregion
		
		/// <summary>
		/// Turns one office's query result into report rows. Each DataTable is matched by its
		/// TableName. For every data row and every ReportFieldInfo, that table's case writes a row
		/// only when the field's FieldNameDisplayIndex is one it owns. Raw counts come from column
		/// 0; derived totals and ratios reuse locals filled by earlier tables or fields, so results
		/// depend on the order of firstPageData.Tables and FieldList. Returns a UserDataTableData
		/// whose first table holds all rows, possibly none.
		/// </summary>
		public DataSet ProcessDataSet_BATJ_yygzbb(DataSet firstPageData, string officeID, string officeName, params object[] reportParams)
		{
			// Re-reads the shared parameter layout. Slots 2 and 3 arrive as DateTime and become
			// strings here; the same strings are written into STARTDATE and ENDDATE.
			string reportID = reportParams.GetValue(0).ToString();
			string strIncludeChildOrg = reportParams.GetValue(1).ToString();
			string strStartTime = reportParams.GetValue(2).ToString();
			string strEndTime = reportParams.GetValue(3).ToString();
			string uid = reportParams.GetValue(4).ToString();

			#region 变量定义
			// Parses strings just produced from the same DateTime values, so both directions of
			// the round trip use the current culture's format.
			DateTime dtmStartTime	= DateTime.Parse(strStartTime);
			DateTime dtmEndTime		= DateTime.Parse(strEndTime);
			// Only span.Days is used: the whole days between the two instants. A range from the
			// 1st to the 30th at the same time of day gives 29.
			TimeSpan span			= dtmEndTime - dtmStartTime;
			
			// Counts are converted with Convert.ToInt32 but held as float, so a ratio such as 8 /
			// 10 gives 0.8 rather than integer 0. These locals persist from one table to the next
			// within this call, which is how derived fields see values read earlier.
			float intTotal = 0;
			float intSickNextHosThisMonthTotal = 0;
			float intSuccessCureRatioThisMonthTotal = 0;
			float intDayDeathThisMonth = 0;
			float intHosDeathThisMonthTotal = 0;
			float intHosDeathThisMonth = 0;
			float intDeathThisMonthTotal = 0;
			float intHosCureThisMonth = 0;
			float intHosCureThisMonthTotal = 0;
			float intHosBackThisMonthTotal = 0;
			float intBirth_I_IN_DayTotal = 0;
			float intHosDeath_AmountFollowBornTotal = 0;
			float intIllegibilityBedsThisMonthTotal = 0;
			float intCureAdmitThisMonthTotal = 0;
			float intHosBirthTotal = 0;
			float intImproperBedCountTotal = 0;
			float intBtbbTotal = 0;
			float intBoyNumThisMonth = 0;
			float intTransferTotal = 0;
			float TransferTotal = 0;
			float intBedCountTotal = 0;
			float intBedDaysTotal = 0;
			float intJZTotal = 0;
			float intSuppDeathTotal = 0;
			float intHosBackBirth = 0;
			float intBirth_I_INRatio = 0;
			float intIHosBirthTotalRatio = 0;
			float intHosCureThisMonthRatio = 0;
			float intHosCureThisMonthPeopleRatio = 0;

			// The USERDATAID sequence for this office; it starts at 1 and is incremented after
			// every row added.
			int n = 1;
			// Ensures a single header row per call, written at the first display-index-0 field met
			// while visiting data rows.
			bool officeRowAdded = false;

			DataRow myrow = null;
			// A fresh result container per call; its Tables[0] supplies the row schema used by
			// NewRow.
			EntityData.His.PatientCase.ReportCommon.UserDataTableData reportDataTable = new EntityData.His.PatientCase.ReportCommon.UserDataTableData();
			#endregion

			// Nested walk: tables, then their rows, then every report field. A table with no rows
			// adds nothing, and if no table has rows not even the header row is written. A table
			// with two rows writes its fields twice.
			foreach (DataTable table in firstPageData.Tables)
			{
				foreach (DataRow rh in table.Rows)
				{
					foreach (ReportFieldInfo rinfo in FieldList)
					{
						// The header row takes the first display-index-0 field. Later index-0
						// fields fall into the switch, where no case handles index 0.
						if (rinfo.FieldNameDisplayIndex == 0 && !officeRowAdded)  
						{
							officeRowAdded = true;
							myrow = reportDataTable.Tables[0].NewRow();
							myrow["REPORTID"] = rinfo.ReportID;
							myrow["FIELDID"] = rinfo.FieldID;
							myrow["USERDATAID"] = n.ToString();
							myrow["FIELDIDRESULT"] = officeID;								//这是klxh
							// In the header row, FIELDIDRESULT holds the office ID and STATITEM
							// stays null. Data rows instead put the computed value in
							// FIELDIDRESULT and the office ID in STATITEM.
							myrow["STATITEM"] = null;
							myrow["DATEMARK"] = 0;
							myrow["OPERATOR"] = uid;
							myrow["DATE"] = DateTime.Now;
							myrow["STARTDATE"] = strStartTime;
							myrow["ENDDATE"] = strEndTime;
							myrow["REMARK"] = "无";
							// RECORDVALUE carries the office name on every row, header and data
							// alike.
							myrow["RECORDVALUE"] = officeName;

							reportDataTable.Tables[0].Rows.Add(myrow);
							n++;
						}
						
						else
						{
							// Each case checks the display indices it owns and ends with continue,
							// which moves to the next field. Nothing follows the switch in the
							// loop body, so this acts like break.
							switch (table.TableName)
							{
								case "OBSERVERASYLUMCOUNT":
									// Column 0 of this table feeds display index 1; a DBNull value
									// becomes 0.
									if (rinfo.FieldNameDisplayIndex == 1)	
									{
										if (rh[0]==DBNull.Value)
										{
											intTotal = 0;
										}
										else
										{
											intTotal = Convert.ToInt32(rh[0]);
										}

										// Data rows share the header's layout apart from FIELDID,
										// FIELDIDRESULT and STATITEM. DATE is stamped with the
										// local time at insertion.
										myrow = reportDataTable.Tables[0].NewRow();
										myrow["FIELDIDRESULT"] = intTotal;

										myrow["REPORTID"] = rinfo.ReportID;
										myrow["FIELDID"] = rinfo.FieldID;
										myrow["USERDATAID"] = n.ToString();
										myrow["STATITEM"] = officeID;		//这是klxh
										myrow["DATEMARK"] = 0;
										myrow["OPERATOR"] = uid;
										myrow["DATE"] = DateTime.Now;
										myrow["STARTDATE"] = strStartTime;
										myrow["ENDDATE"] = strEndTime;
										myrow["REMARK"] = "无";
										myrow["RECORDVALUE"] = officeName;
										
										reportDataTable.Tables[0].Rows.Add(myrow);
										n++;									
									}
									continue;
									
								case "ENTRANCEDEATHC0UNT":
									// Display index 2 takes the table's column 0, with DBNull read
									// as 0.
									if (rinfo.FieldNameDisplayIndex == 2)	
									{
										if (rh[0]==DBNull.Value)
										{
											intDayDeathThisMonth = 0;
										}
										else
										{
											intDayDeathThisMonth = Convert.ToInt32(rh[0]);
										}

										myrow = reportDataTable.Tables[0].NewRow();
										myrow["FIELDIDRESULT"] = intDayDeathThisMonth;

										myrow["REPORTID"] = rinfo.ReportID;
										myrow["FIELDID"] = rinfo.FieldID;
										myrow["USERDATAID"] = n.ToString();
										myrow["STATITEM"] = officeID;		//这是klxh
										myrow["DATEMARK"] = 0;
										myrow["OPERATOR"] = uid;
										myrow["DATE"] = DateTime.Now;
										myrow["STARTDATE"] = strStartTime;
										myrow["ENDDATE"] = strEndTime;
										myrow["REMARK"] = "无";
										myrow["RECORDVALUE"] = officeName;

										reportDataTable.Tables[0].Rows.Add(myrow);
										n++;
									}
									continue;
									
								case "SALVAGECOUNT":
									// Display index 3. The value is also kept in
									// intHosDeathThisMonth as the denominator of the
									// display-index-5 ratio.
									if (rinfo.FieldNameDisplayIndex == 3)	
									{
										if (rh[0]==DBNull.Value)
										{
											intHosDeathThisMonth = 0;
										}
										else
										{
											intHosDeathThisMonth = Convert.ToInt32(rh[0]);
										}
						
										myrow = reportDataTable.Tables[0].NewRow();
										myrow["FIELDIDRESULT"] = intHosDeathThisMonth;

										myrow["REPORTID"] = rinfo.ReportID;
										myrow["FIELDID"] = rinfo.FieldID;
										myrow["USERDATAID"] = n.ToString();
										myrow["STATITEM"] = officeID;		//这是klxh
										myrow["DATEMARK"] = 0;
										myrow["OPERATOR"] = uid;
										myrow["DATE"] = DateTime.Now;
										myrow["STARTDATE"] = strStartTime;
										myrow["ENDDATE"] = strEndTime;
										myrow["REMARK"] = "无";
										myrow["RECORDVALUE"] = officeName;

										reportDataTable.Tables[0].Rows.Add(myrow);
										n++;
									}
									continue;
									
								case "SALVAGSUCCESSECOUNT2":
									// Index 4 stores this table's count; index 5 divides it by the
									// index-3 count kept from the SALVAGECOUNT table.
									if (rinfo.FieldNameDisplayIndex == 4)	
									{
										if(rh[0]==DBNull.Value)
										{
											intHosDeathThisMonthTotal = 0;
										}
										else
										{
											intHosDeathThisMonthTotal = Convert.ToInt32(rh[0]);
										}
						
										myrow = reportDataTable.Tables[0].NewRow();
										myrow["FIELDIDRESULT"] = intHosDeathThisMonthTotal;

										myrow["REPORTID"] = rinfo.ReportID;
										myrow["FIELDID"] = rinfo.FieldID;
										myrow["USERDATAID"] = n.ToString();
										myrow["STATITEM"] = officeID;		//这是klxh
										myrow["DATEMARK"] = 0;
										myrow["OPERATOR"] = uid;
										myrow["DATE"] = DateTime.Now;
										myrow["STARTDATE"] = strStartTime;
										myrow["ENDDATE"] = strEndTime;
										myrow["REMARK"] = "无";
										myrow["RECORDVALUE"] = officeName;

										reportDataTable.Tables[0].Rows.Add(myrow);
										n++;
									}
									else if (rinfo.FieldNameDisplayIndex == 5)	
									{
										// A percentage with a zero guard: 8 here and 10 from
										// SALVAGECOUNT give (8 / 10) * 100 = 80. If SALVAGECOUNT
										// was not visited earlier, its local is still 0 and the
										// result is 0. Float division by zero yields Infinity or
										// NaN rather than throwing, and the guard keeps those out
										// of the row.
										if(intHosDeathThisMonthTotal!=0 && intHosDeathThisMonth!=0)
										{
											intSuccessCureRatioThisMonthTotal = (intHosDeathThisMonthTotal / intHosDeathThisMonth) * 100;	
										}
										else
										{
											intSuccessCureRatioThisMonthTotal = 0;
										}

										myrow = reportDataTable.Tables[0].NewRow();

										myrow["REPORTID"] = rinfo.ReportID;
										myrow["FIELDID"] = rinfo.FieldID;
										myrow["USERDATAID"] = n.ToString();
										myrow["STATITEM"] = officeID;		//这是klxh
										myrow["DATEMARK"] = 0;
										myrow["OPERATOR"] = uid;
										myrow["DATE"] = DateTime.Now;
										myrow["STARTDATE"] = strStartTime;
										myrow["ENDDATE"] = strEndTime;
										myrow["REMARK"] = "无";
										myrow["RECORDVALUE"] = officeName;
										myrow["FIELDIDRESULT"] =	 intSuccessCureRatioThisMonthTotal;	

										reportDataTable.Tables[0].Rows.Add(myrow);
										n++;
									}
									continue;
									
								case "BEGINDATEORGPATIENTTOTAL":
									// Display index 6, with DBNull read as 0.
									if (rinfo.FieldNameDisplayIndex == 6)	
									{
									if(rh[0]==DBNull.Value)
									{
										intSickNextHosThisMonthTotal = 0;
									}
									else
									{
										intSickNextHosThisMonthTotal = Convert.ToInt32(rh[0]);
									}

									myrow = reportDataTable.Tables[0].NewRow();
									myrow["FIELDIDRESULT"] = intSickNextHosThisMonthTotal;

									myrow["REPORTID"] = rinfo.ReportID;
									myrow["FIELDID"] = rinfo.FieldID;
									myrow["USERDATAID"] = n.ToString();
									myrow["STATITEM"] = officeID;		//这是klxh
									myrow["DATEMARK"] = 0;
									myrow["OPERATOR"] = uid;
									myrow["DATE"] = DateTime.Now;
									myrow["STARTDATE"] = strStartTime;
									myrow["ENDDATE"] = strEndTime;
									myrow["REMARK"] = "无";
									myrow["RECORDVALUE"] = officeName;

									reportDataTable.Tables[0].Rows.Add(myrow);
									n++;
									}
									continue;
									
								case "ENDATEORGPATIENTTOTAL":
									// This table feeds display index 17, not the next index in
									// sequence; DBNull is read as 0.
									if (rinfo.FieldNameDisplayIndex == 17)	
									{
									if(rh[0]==DBNull.Value)
									{
										intHosCureThisMonth = 0;
									}
									else
									{
										intHosCureThisMonth = Convert.ToInt32(rh[0]);
									}

									myrow = reportDataTable.Tables[0].NewRow();
									myrow["FIELDIDRESULT"] = intHosCureThisMonth;

									myrow["REPORTID"] = rinfo.ReportID;
									myrow["FIELDID"] = rinfo.FieldID;
									myrow["USERDATAID"] = n.ToString();
									myrow["STATITEM"] = officeID;		//这是klxh
									myrow["DATEMARK"] = 0;
									myrow["OPERATOR"] = uid;
									myrow["DATE"] = DateTime.Now;
									myrow["STARTDATE"] = strStartTime;
									myrow["ENDDATE"] = strEndTime;
									myrow["REMARK"] = "无";
									myrow["RECORDVALUE"] = officeName;

									reportDataTable.Tables[0].Rows.Add(myrow);
									n++;
									}
									continue;
									
								case "INHOSCOUNT":
									// Display index 7, with DBNull read as 0.
									if (rinfo.FieldNameDisplayIndex == 7)	
									{
									if(rh[0]==DBNull.Value)
									{
										intHosCureThisMonthTotal = 0;
									}
									else
									{
										intHosCureThisMonthTotal = Convert.ToInt32(rh[0]);
									}

									myrow = reportDataTable.Tables[0].NewRow();
									myrow["FIELDIDRESULT"] = intHosCureThisMonthTotal;

									myrow["REPORTID"] = rinfo.ReportID;
									myrow["FIELDID"] = rinfo.FieldID;
									myrow["USERDATAID"] = n.ToString();
									myrow["STATITEM"] = officeID;		//这是klxh
									myrow["DATEMARK"] = 0;
									myrow["OPERATOR"] = uid;
									myrow["DATE"] = DateTime.Now;
									myrow["STARTDATE"] = strStartTime;
									myrow["ENDDATE"] = strEndTime;
									myrow["REMARK"] = "无";
									myrow["RECORDVALUE"] = officeName;

									reportDataTable.Tables[0].Rows.Add(myrow);
									n++;
									}
									continue;
									
								case "TRANSFERFROMOFFICECOUNT":
									// Display index 8, with DBNull read as 0.
									if (rinfo.FieldNameDisplayIndex == 8)	
									{
									if(rh[0]==DBNull.Value)
									{
										intDeathThisMonthTotal = 0;
									}
									else
									{
										intDeathThisMonthTotal = Convert.ToInt32(rh[0]);
									}

									myrow = reportDataTable.Tables[0].NewRow();
									myrow["FIELDIDRESULT"] = intDeathThisMonthTotal;

									myrow["REPORTID"] = rinfo.ReportID;
									myrow["FIELDID"] = rinfo.FieldID;
									myrow["USERDATAID"] = n.ToString();
									myrow["STATITEM"] = officeID;		//这是klxh
									myrow["DATEMARK"] = 0;
									myrow["OPERATOR"] = uid;
									myrow["DATE"] = DateTime.Now;
									myrow["STARTDATE"] = strStartTime;
									myrow["ENDDATE"] = strEndTime;
									myrow["REMARK"] = "无";
									myrow["RECORDVALUE"] = officeName;

									reportDataTable.Tables[0].Rows.Add(myrow);
									n++;
									}
									continue;
									
								case "LEAVEHOSSCENE_0_ZY":
									// Indexes 11 to 14 come from the four LEAVEHOSSCENE_0 tables
									// and are summed later into the index-10 total. These cases
									// have no DBNull check, so a null in column 0 makes
									// Convert.ToInt32 throw, and the caller rethrows it as
									// LogonException.
									if (rinfo.FieldNameDisplayIndex == 11)	
									{
									intHosBackThisMonthTotal = Convert.ToInt32(rh[0]);

									myrow = reportDataTable.Tables[0].NewRow();
									myrow["FIELDIDRESULT"] = intHosBackThisMonthTotal;

									myrow["REPORTID"] = rinfo.ReportID;
									myrow["FIELDID"] = rinfo.FieldID;
									myrow["USERDATAID"] = n.ToString();
									myrow["STATITEM"] = officeID;		//这是klxh
									myrow["DATEMARK"] = 0;
									myrow["OPERATOR"] = uid;
									myrow["DATE"] = DateTime.Now;
									myrow["STARTDATE"] = strStartTime;
									myrow["ENDDATE"] = strEndTime;
									myrow["REMARK"] = "无";
									myrow["RECORDVALUE"] = officeName;

									reportDataTable.Tables[0].Rows.Add(myrow);
									n++;
									}			
									continue;
									
								case "LEAVEHOSSCENE_0_HZ":
									// Display index 12; its value is one of the four terms of the
									// index-10 sum.
									if (rinfo.FieldNameDisplayIndex == 12)	
									{
									intBirth_I_IN_DayTotal = Convert.ToInt32(rh[0]);

									myrow = reportDataTable.Tables[0].NewRow();
									myrow["FIELDIDRESULT"] = intBirth_I_IN_DayTotal;

									myrow["REPORTID"] = rinfo.ReportID;
									myrow["FIELDID"] = rinfo.FieldID;
									myrow["USERDATAID"] = n.ToString();
									myrow["STATITEM"] = officeID;		//这是klxh
									myrow["DATEMARK"] = 0;
									myrow["OPERATOR"] = uid;
									myrow["DATE"] = DateTime.Now;
									myrow["STARTDATE"] = strStartTime;
									myrow["ENDDATE"] = strEndTime;
									myrow["REMARK"] = "无";
									myrow["RECORDVALUE"] = officeName;

									reportDataTable.Tables[0].Rows.Add(myrow);
									n++;
									}									
									continue;
									
								case "LEAVEHOSSCENE_0_WY":
									// Display index 13, another term of the index-10 sum.
									if (rinfo.FieldNameDisplayIndex == 13)	
									{
									intHosBirthTotal = Convert.ToInt32(rh[0]);

									myrow = reportDataTable.Tables[0].NewRow();
									myrow["FIELDIDRESULT"] = intHosBirthTotal;

									myrow["REPORTID"] = rinfo.ReportID;
									myrow["FIELDID"] = rinfo.FieldID;
									myrow["USERDATAID"] = n.ToString();
									myrow["STATITEM"] = officeID;		//这是klxh
									myrow["DATEMARK"] = 0;
									myrow["OPERATOR"] = uid;
									myrow["DATE"] = DateTime.Now;
									myrow["STARTDATE"] = strStartTime;
									myrow["ENDDATE"] = strEndTime;
									myrow["REMARK"] = "无";
									myrow["RECORDVALUE"] = officeName;

									reportDataTable.Tables[0].Rows.Add(myrow);
									n++;
									}									
									continue;
									
								case "LEAVEHOSSCENE_0_SW":
									// Display index 14, the last term of the index-10 sum.
									if (rinfo.FieldNameDisplayIndex == 14)	
									{
									intHosDeath_AmountFollowBornTotal = Convert.ToInt32(rh[0]);								

									myrow = reportDataTable.Tables[0].NewRow();
									myrow["FIELDIDRESULT"] = intHosDeath_AmountFollowBornTotal;

									myrow["REPORTID"] = rinfo.ReportID;
									myrow["FIELDID"] = rinfo.FieldID;
									myrow["USERDATAID"] = n.ToString();
									myrow["STATITEM"] = officeID;		//这是klxh
									myrow["DATEMARK"] = 0;
									myrow["OPERATOR"] = uid;
									myrow["DATE"] = DateTime.Now;
									myrow["STARTDATE"] = strStartTime;
									myrow["ENDDATE"] = strEndTime;
									myrow["REMARK"] = "无";
									myrow["RECORDVALUE"] = officeName;

									reportDataTable.Tables[0].Rows.Add(myrow);
									n++;
									}							
									continue;
									
								// This table handles the most fields. Index 15 stores its own
								// count, and index 10 sums the four other LEAVEHOSSCENE_0 counts.
								// Indexes 23 to 26 express each of those four counts as a share of
								// that sum.
								case "LEAVEHOSSCENE_0_QT":
									if (rinfo.FieldNameDisplayIndex == 15)	
									{
									intCureAdmitThisMonthTotal = Convert.ToInt32(rh[0]);//將屬性轉換成數值類型

									myrow = reportDataTable.Tables[0].NewRow();
									myrow["FIELDIDRESULT"] = intCureAdmitThisMonthTotal;

									myrow["REPORTID"] = rinfo.ReportID;
									myrow["FIELDID"] = rinfo.FieldID;
									myrow["USERDATAID"] = n.ToString();
									myrow["STATITEM"] = officeID;		//这是klxh
									myrow["DATEMARK"] = 0;
									myrow["OPERATOR"] = uid;
									myrow["DATE"] = DateTime.Now;
									myrow["STARTDATE"] = strStartTime;
									myrow["ENDDATE"] = strEndTime;
									myrow["REMARK"] = "无";
									myrow["RECORDVALUE"] = officeName;

									reportDataTable.Tables[0].Rows.Add(myrow);
									n++;
									}
									else if (rinfo.FieldNameDisplayIndex == 10)	
									{
									// Index 10 is the sum of the ZY, HZ, WY and SW counts, e.g. 5
									// + 3 + 2 + 0 = 10. This table's own index-15 count is left
									// out here and added at index 9. Tables not yet visited
									// contribute 0.
									intBtbbTotal = intHosBackThisMonthTotal + intBirth_I_IN_DayTotal + intHosDeath_AmountFollowBornTotal + intHosBirthTotal;
 
									myrow = reportDataTable.Tables[0].NewRow();
									myrow["FIELDIDRESULT"] = intBtbbTotal;

									myrow["REPORTID"] = rinfo.ReportID;
									myrow["FIELDID"] = rinfo.FieldID;
									myrow["USERDATAID"] = n.ToString();
									myrow["STATITEM"] = officeID;		//这是klxh
									myrow["DATEMARK"] = 0;
									myrow["OPERATOR"] = uid;
									myrow["DATE"] = DateTime.Now;
									myrow["STARTDATE"] = strStartTime;
									myrow["ENDDATE"] = strEndTime;
									myrow["REMARK"] = "无";
									myrow["RECORDVALUE"] = officeName;

									reportDataTable.Tables[0].Rows.Add(myrow);
									n++;
									}	
									else if (rinfo.FieldNameDisplayIndex == 23)	
									{
									// The ZY count's share of the index-10 sum: 5 of 10 gives 50.
									// intBtbbTotal holds the value from the last visit to index
									// 10, so index 10 must come before 23 in FieldList for the
									// same row's sum to be used.
									if(intHosBackThisMonthTotal!=0 && intBtbbTotal!=0)
									{
										intHosBackBirth = (intHosBackThisMonthTotal / intBtbbTotal) * 100;	
									}
									else
									{
										intHosBackBirth = 0;
									}

									myrow = reportDataTable.Tables[0].NewRow();

									myrow["REPORTID"] = rinfo.ReportID;
									myrow["FIELDID"] = rinfo.FieldID;
									myrow["USERDATAID"] = n.ToString();
									myrow["STATITEM"] = officeID;		//这是klxh
									myrow["DATEMARK"] = 0;
									myrow["OPERATOR"] = uid;
									myrow["DATE"] = DateTime.Now;
									myrow["STARTDATE"] = strStartTime;
									myrow["ENDDATE"] = strEndTime;
									myrow["REMARK"] = "无";
									myrow["RECORDVALUE"] = officeName;
									myrow["FIELDIDRESULT"] = intHosBackBirth;	

									reportDataTable.Tables[0].Rows.Add(myrow);
									n++;
									}
									else if (rinfo.FieldNameDisplayIndex == 24)	
									{
									// The same percentage for the HZ count: 3 of 10 gives 30.
									if(intBirth_I_IN_DayTotal!=0 && intBtbbTotal!=0)
									{
										intBirth_I_INRatio = (intBirth_I_IN_DayTotal / intBtbbTotal) * 100;	
									}
									else
									{
										intBirth_I_INRatio = 0;
									}

									myrow = reportDataTable.Tables[0].NewRow();

									myrow["REPORTID"] = rinfo.ReportID;
									myrow["FIELDID"] = rinfo.FieldID;
									myrow["USERDATAID"] = n.ToString();
									myrow["STATITEM"] = officeID;		//这是klxh
									myrow["DATEMARK"] = 0;
									myrow["OPERATOR"] = uid;
									myrow["DATE"] = DateTime.Now;
									myrow["STARTDATE"] = strStartTime;
									myrow["ENDDATE"] = strEndTime;
									myrow["REMARK"] = "无";
									myrow["RECORDVALUE"] = officeName;
									myrow["FIELDIDRESULT"] = intBirth_I_INRatio;	

									reportDataTable.Tables[0].Rows.Add(myrow);
									n++;
									}
									else if (rinfo.FieldNameDisplayIndex == 25)	
									{
									// The same percentage for the WY count: 2 of 10 gives 20.
									if(intHosBirthTotal!=0 && intBtbbTotal!=0)
									{
										intIHosBirthTotalRatio = (intHosBirthTotal / intBtbbTotal) * 100;	
									}
									else
									{
										intIHosBirthTotalRatio = 0;
									}

									myrow = reportDataTable.Tables[0].NewRow();

									myrow["REPORTID"] = rinfo.ReportID;
									myrow["FIELDID"] = rinfo.FieldID;
									myrow["USERDATAID"] = n.ToString();
									myrow["STATITEM"] = officeID;		//这是klxh
									myrow["DATEMARK"] = 0;
									myrow["OPERATOR"] = uid;
									myrow["DATE"] = DateTime.Now;
									myrow["STARTDATE"] = strStartTime;
									myrow["ENDDATE"] = strEndTime;
									myrow["REMARK"] = "无";
									myrow["RECORDVALUE"] = officeName;
									myrow["FIELDIDRESULT"] = intIHosBirthTotalRatio;	

									reportDataTable.Tables[0].Rows.Add(myrow);
									n++;
									}
									else if (rinfo.FieldNameDisplayIndex == 26)	
									{
									// The same percentage for the SW count; with SW at 0 the guard
									// yields 0.
									if(intHosDeath_AmountFollowBornTotal!=0 && intBtbbTotal!=0)
									{
										intHosCureThisMonthRatio = (intHosDeath_AmountFollowBornTotal / intBtbbTotal) * 100;	
									}
									else
									{
										intHosCureThisMonthRatio = 0;
									}

									myrow = reportDataTable.Tables[0].NewRow();

									myrow["REPORTID"] = rinfo.ReportID;
									myrow["FIELDID"] = rinfo.FieldID;
									myrow["USERDATAID"] = n.ToString();
									myrow["STATITEM"] = officeID;		//这是klxh
									myrow["DATEMARK"] = 0;
									myrow["OPERATOR"] = uid;
									myrow["DATE"] = DateTime.Now;
									myrow["STARTDATE"] = strStartTime;
									myrow["ENDDATE"] = strEndTime;
									myrow["REMARK"] = "无";
									myrow["RECORDVALUE"] = officeName;
									myrow["FIELDIDRESULT"] = intHosCureThisMonthRatio;	

									reportDataTable.Tables[0].Rows.Add(myrow);
									n++;
									}									
									continue;
									
								case "TRANSFERTOOFFICECOUNT":
									// Index 16 takes this table's count. Index 9 adds the index-10
									// sum and the index-15 count, both from the LEAVEHOSSCENE_0_QT
									// table, which must precede this one in firstPageData.Tables
									// to contribute.
									if (rinfo.FieldNameDisplayIndex == 16)	
									{
									if(rh[0]==DBNull.Value)
									{
										intTransferTotal = 0;
									}
									else
									{
										intTransferTotal = Convert.ToInt32(rh[0]);
									}

									myrow = reportDataTable.Tables[0].NewRow();
									myrow["FIELDIDRESULT"] = intTransferTotal;

									myrow["REPORTID"] = rinfo.ReportID;
									myrow["FIELDID"] = rinfo.FieldID;
									myrow["USERDATAID"] = n.ToString();
									myrow["STATITEM"] = officeID;		//这是klxh
									myrow["DATEMARK"] = 0;
									myrow["OPERATOR"] = uid;
									myrow["DATE"] = DateTime.Now;
									myrow["STARTDATE"] = strStartTime;
									myrow["ENDDATE"] = strEndTime;
									myrow["REMARK"] = "无";
									myrow["RECORDVALUE"] = officeName;

									reportDataTable.Tables[0].Rows.Add(myrow);
									n++;
									}
									else if (rinfo.FieldNameDisplayIndex == 9)	
									{
									// A sum of 10 plus 5 gives 15. The result is kept as the
									// denominator for indexes 27, 30, 32 and 33 in later tables.
									intBoyNumThisMonth = intBtbbTotal + intCureAdmitThisMonthTotal;
									myrow = reportDataTable.Tables[0].NewRow();
									myrow["FIELDIDRESULT"] = intBoyNumThisMonth;

									myrow["REPORTID"] = rinfo.ReportID;
									myrow["FIELDID"] = rinfo.FieldID;
									myrow["USERDATAID"] = n.ToString();
									myrow["STATITEM"] = officeID;		//这是klxh
									myrow["DATEMARK"] = 0;
									myrow["OPERATOR"] = uid;
									myrow["DATE"] = DateTime.Now;
									myrow["STARTDATE"] = strStartTime;
									myrow["ENDDATE"] = strEndTime;
									myrow["REMARK"] = "无";
									myrow["RECORDVALUE"] = officeName;

									reportDataTable.Tables[0].Rows.Add(myrow);
									n++;
									}
									continue;
									
								case "ENDDATEBEDTOTAL":
									// Indexes 18 and 20 both write the same bed count from column
									// 0. The count is also kept as intBedCountTotal for indexes 27
									// and 28 and turned into bed-days for index 29.
									if (rinfo.FieldNameDisplayIndex == 18 || rinfo.FieldNameDisplayIndex == 20)	
									{
									if(rh[0]==DBNull.Value)
									{
										TransferTotal = 0;
									}
									else
									{
										TransferTotal = Convert.ToInt32(rh[0]);
									}
									
									intBedCountTotal = TransferTotal;
									// Bed-days are beds times the inclusive day count span.Days +
									// 1. For 40 beds from the 1st to the 30th, Days is 29, giving
									// 40 * 30 = 1200.
									intBedDaysTotal = TransferTotal * (span.Days + 1);
									myrow = reportDataTable.Tables[0].NewRow();
									myrow["FIELDIDRESULT"] = TransferTotal;

									myrow["REPORTID"] = rinfo.ReportID;
									myrow["FIELDID"] = rinfo.FieldID;
									myrow["USERDATAID"] = n.ToString();
									myrow["STATITEM"] = officeID;		//这是klxh
									myrow["DATEMARK"] = 0;
									myrow["OPERATOR"] = uid;
									myrow["DATE"] = DateTime.Now;
									myrow["STARTDATE"] = strStartTime;
									myrow["ENDDATE"] = strEndTime;
									myrow["REMARK"] = "无";
									myrow["RECORDVALUE"] = officeName;

									reportDataTable.Tables[0].Rows.Add(myrow);
									n++;
									}
									else if (rinfo.FieldNameDisplayIndex == 19)	
									{
									// Recomputes bed-days from the count last read at index 18 or
									// 20. If neither was visited yet in this call, the count is 0
									// and so is the result.
									intBedDaysTotal = TransferTotal * (span.Days + 1);
									myrow = reportDataTable.Tables[0].NewRow();
									myrow["FIELDIDRESULT"] = intBedDaysTotal;

									myrow["REPORTID"] = rinfo.ReportID;
									myrow["FIELDID"] = rinfo.FieldID;
									myrow["USERDATAID"] = n.ToString();
									myrow["STATITEM"] = officeID;		//这是klxh
									myrow["DATEMARK"] = 0;
									myrow["OPERATOR"] = uid;
									myrow["DATE"] = DateTime.Now;
									myrow["STARTDATE"] = strStartTime;
									myrow["ENDDATE"] = strEndTime;
									myrow["REMARK"] = "无";
									myrow["RECORDVALUE"] = officeName;

									reportDataTable.Tables[0].Rows.Add(myrow);
									n++;
									}
									continue;
									
								case "IMPROPRIATESICKBEDCOUNT":
									// Index 21 stores this table's count; index 29 expresses it as
									// a percentage of bed-days from ENDDATEBEDTOTAL.
									if (rinfo.FieldNameDisplayIndex == 21)	
									{
									if(rh[0]==DBNull.Value)
									{
										intImproperBedCountTotal = 0;
									}
									else
									{
										intImproperBedCountTotal = Convert.ToInt32(rh[0]);
									}

									myrow = reportDataTable.Tables[0].NewRow();
									myrow["FIELDIDRESULT"] = intImproperBedCountTotal;

									myrow["REPORTID"] = rinfo.ReportID;
									myrow["FIELDID"] = rinfo.FieldID;
									myrow["USERDATAID"] = n.ToString();
									myrow["STATITEM"] = officeID;		//这是klxh
									myrow["DATEMARK"] = 0;
									myrow["OPERATOR"] = uid;
									myrow["DATE"] = DateTime.Now;
									myrow["STARTDATE"] = strStartTime;
									myrow["ENDDATE"] = strEndTime;
									myrow["REMARK"] = "无";
									myrow["RECORDVALUE"] = officeName;

									reportDataTable.Tables[0].Rows.Add(myrow);
									n++;
									}
									else if (rinfo.FieldNameDisplayIndex == 29)	
									{
									// 300 over 1200 bed-days gives (300 / 1200) * 100 = 25. A zero
									// on either side gives 0.
									if(intImproperBedCountTotal!=0 && intBedDaysTotal!=0)
									{
										intHosCureThisMonthPeopleRatio = (intImproperBedCountTotal / intBedDaysTotal) * 100;	
									}
									else
									{
										intHosCureThisMonthPeopleRatio = 0;
									}

									myrow = reportDataTable.Tables[0].NewRow();

									myrow["REPORTID"] = rinfo.ReportID;
									myrow["FIELDID"] = rinfo.FieldID;
									myrow["USERDATAID"] = n.ToString();
									myrow["STATITEM"] = officeID;		//这是klxh
									myrow["DATEMARK"] = 0;
									myrow["OPERATOR"] = uid;
									myrow["DATE"] = DateTime.Now;
									myrow["STARTDATE"] = strStartTime;
									myrow["ENDDATE"] = strEndTime;
									myrow["REMARK"] = "无";
									myrow["RECORDVALUE"] = officeName;
									myrow["FIELDIDRESULT"] =	 intHosCureThisMonthPeopleRatio;	

									reportDataTable.Tables[0].Rows.Add(myrow);
									n++;
									}
									continue;
									
								case "SICKBEDDAYSTOTALFORLEAVEHOS":
									// Index 22 stores this table's count. Indexes 27, 28 and 30
									// are plain quotients, with no * 100, built from values kept
									// from earlier tables.
									if (rinfo.FieldNameDisplayIndex == 22)	
									{
										if(rh[0]==DBNull.Value)
										{
											intIllegibilityBedsThisMonthTotal = 0;
										}
										else
										{
											intIllegibilityBedsThisMonthTotal = Convert.ToInt32(rh[0]);
										}

										myrow = reportDataTable.Tables[0].NewRow();
										myrow["FIELDIDRESULT"] = intIllegibilityBedsThisMonthTotal;

										myrow["REPORTID"] = rinfo.ReportID;
										myrow["FIELDID"] = rinfo.FieldID;
										myrow["USERDATAID"] = n.ToString();
										myrow["STATITEM"] = officeID;		//这是klxh
										myrow["DATEMARK"] = 0;
										myrow["OPERATOR"] = uid;
										myrow["DATE"] = DateTime.Now;
										myrow["STARTDATE"] = strStartTime;
										myrow["ENDDATE"] = strEndTime;
										myrow["REMARK"] = "无";
										myrow["RECORDVALUE"] = officeName;

										reportDataTable.Tables[0].Rows.Add(myrow);
										n++;
									}
									else if (rinfo.FieldNameDisplayIndex == 27)	
									{
										// Index 27 is the index-9 total over the bed count, e.g.
										// 60 / 40 = 1.5. It shares intHosCureThisMonthPeopleRatio
										// with the other ratio branches, but every branch assigns
										// it before writing it out.
										if(intBoyNumThisMonth!=0 && intBedCountTotal!=0)
										{
											intHosCureThisMonthPeopleRatio = intBoyNumThisMonth / intBedCountTotal;	
										}
										else
										{
											intHosCureThisMonthPeopleRatio = 0;
										}

										myrow = reportDataTable.Tables[0].NewRow();
										myrow["FIELDIDRESULT"] = intHosCureThisMonthPeopleRatio;

										myrow["REPORTID"] = rinfo.ReportID;
										myrow["FIELDID"] = rinfo.FieldID;
										myrow["USERDATAID"] = n.ToString();
										myrow["STATITEM"] = officeID;		//这是klxh
										myrow["DATEMARK"] = 0;
										myrow["OPERATOR"] = uid;
										myrow["DATE"] = DateTime.Now;
										myrow["STARTDATE"] = strStartTime;
										myrow["ENDDATE"] = strEndTime;
										myrow["REMARK"] = "无";
										myrow["RECORDVALUE"] = officeName;

										reportDataTable.Tables[0].Rows.Add(myrow);
										n++;
									}
									else if (rinfo.FieldNameDisplayIndex == 28)	
									{
										// Index 28 is the index-21 count over the bed count, e.g.
										// 300 / 40 = 7.5. It needs IMPROPRIATESICKBEDCOUNT and
										// ENDDATEBEDTOTAL to have been visited first.
										if(intImproperBedCountTotal!=0 && intBedCountTotal!=0)
										{
											intHosCureThisMonthPeopleRatio = intImproperBedCountTotal / intBedCountTotal;	
										}
										else
										{
											intHosCureThisMonthPeopleRatio = 0;
										}

										myrow = reportDataTable.Tables[0].NewRow();

										myrow["REPORTID"] = rinfo.ReportID;
										myrow["FIELDID"] = rinfo.FieldID;
										myrow["USERDATAID"] = n.ToString();
										myrow["STATITEM"] = officeID;		//这是klxh
										myrow["DATEMARK"] = 0;
										myrow["OPERATOR"] = uid;
										myrow["DATE"] = DateTime.Now;
										myrow["STARTDATE"] = strStartTime;
										myrow["ENDDATE"] = strEndTime;
										myrow["REMARK"] = "无";
										myrow["RECORDVALUE"] = officeName;
										myrow["FIELDIDRESULT"] = intHosCureThisMonthPeopleRatio;

										reportDataTable.Tables[0].Rows.Add(myrow);
										n++;
									}
									else if (rinfo.FieldNameDisplayIndex == 30)	
									{
										// Index 30 is this table's index-22 count over the index-9
										// total, e.g. 540 / 60 = 9. Index 22 must come before 30
										// in FieldList for the count to be current.
										if(intIllegibilityBedsThisMonthTotal!=0 && intBoyNumThisMonth!=0)
										{
											intHosCureThisMonthPeopleRatio = intIllegibilityBedsThisMonthTotal / intBoyNumThisMonth;	
										}
										else
										{
											intHosCureThisMonthPeopleRatio = 0;
										}

										myrow = reportDataTable.Tables[0].NewRow();
										myrow["FIELDIDRESULT"] = intHosCureThisMonthPeopleRatio;

										myrow["REPORTID"] = rinfo.ReportID;
										myrow["FIELDID"] = rinfo.FieldID;
										myrow["USERDATAID"] = n.ToString();
										myrow["STATITEM"] = officeID;		//这是klxh
										myrow["DATEMARK"] = 0;
										myrow["OPERATOR"] = uid;
										myrow["DATE"] = DateTime.Now;
										myrow["STARTDATE"] = strStartTime;
										myrow["ENDDATE"] = strEndTime;
										myrow["REMARK"] = "无";
										myrow["RECORDVALUE"] = officeName;

										reportDataTable.Tables[0].Rows.Add(myrow);
										n++;
									}
									continue;
									
								case "EMERGENCYCOUNT":
									// Index 31 stores this table's count; index 32 is that count
									// as a percentage of the index-9 total.
									if (rinfo.FieldNameDisplayIndex == 31)	
									{
									if(rh[0]==DBNull.Value)
									{
										intJZTotal = 0;
									}
									else
									{
										intJZTotal = Convert.ToInt32(rh[0]);
									}

									myrow = reportDataTable.Tables[0].NewRow();
									myrow["FIELDIDRESULT"] = intJZTotal;

									myrow["REPORTID"] = rinfo.ReportID;
									myrow["FIELDID"] = rinfo.FieldID;
									myrow["USERDATAID"] = n.ToString();
									myrow["STATITEM"] = officeID;		//这是klxh
									myrow["DATEMARK"] = 0;
									myrow["OPERATOR"] = uid;
									myrow["DATE"] = DateTime.Now;
									myrow["STARTDATE"] = strStartTime;
									myrow["ENDDATE"] = strEndTime;
									myrow["REMARK"] = "无";
									myrow["RECORDVALUE"] = officeName;

									reportDataTable.Tables[0].Rows.Add(myrow);
									n++;
									}
									else if (rinfo.FieldNameDisplayIndex == 32)	
									{
									// A count of 6 against a total of 60 gives (6 / 60) * 100 =
									// 10.
									if(intJZTotal!=0 && intBoyNumThisMonth!=0)
									{
										intHosCureThisMonthPeopleRatio = (intJZTotal / intBoyNumThisMonth) * 100;	
									}
									else
									{
										intHosCureThisMonthPeopleRatio = 0;
									}

									myrow = reportDataTable.Tables[0].NewRow();

									myrow["REPORTID"] = rinfo.ReportID;
									myrow["FIELDID"] = rinfo.FieldID;
									myrow["USERDATAID"] = n.ToString();
									myrow["STATITEM"] = officeID;		//这是klxh
									myrow["DATEMARK"] = 0;
									myrow["OPERATOR"] = uid;
									myrow["DATE"] = DateTime.Now;
									myrow["STARTDATE"] = strStartTime;
									myrow["ENDDATE"] = strEndTime;
									myrow["REMARK"] = "无";
									myrow["RECORDVALUE"] = officeName;
									myrow["FIELDIDRESULT"] =	 intHosCureThisMonthPeopleRatio;	

									reportDataTable.Tables[0].Rows.Add(myrow);
									n++;
									}									
									continue;
									
								case "SALVECOUNT":
									// Only display index 33 is written here, and it holds a
									// percentage rather than the raw count: the count read here
									// over the index-9 total, times 100.
									if (rinfo.FieldNameDisplayIndex == 33)	
									{
									if(rh[0]==DBNull.Value)
									{
										intSuppDeathTotal = 0;
									}
									else
									{
										intSuppDeathTotal = Convert.ToInt32(rh[0]);
									}
									// A count of 3 against 60 gives 5. The result is 0 when the
									// count is DBNull, or when the total is still 0 because
									// TRANSFERTOOFFICECOUNT was not visited earlier.
									if(intSuppDeathTotal!=0 && intBoyNumThisMonth!=0)
									{
										intHosCureThisMonthPeopleRatio = (intSuppDeathTotal / intBoyNumThisMonth) * 100;	
									}
									else
									{
										intHosCureThisMonthPeopleRatio = 0;
									}

									myrow = reportDataTable.Tables[0].NewRow();

									myrow["REPORTID"] = rinfo.ReportID;
									myrow["FIELDID"] = rinfo.FieldID;
									myrow["USERDATAID"] = n.ToString();
									myrow["STATITEM"] = officeID;		//这是klxh
									myrow["DATEMARK"] = 0;
									myrow["OPERATOR"] = uid;
									myrow["DATE"] = DateTime.Now;
									myrow["STARTDATE"] = strStartTime;
									myrow["ENDDATE"] = strEndTime;
									myrow["REMARK"] = "无";
									myrow["RECORDVALUE"] = officeName;
									myrow["FIELDIDRESULT"] =	 intHosCureThisMonthPeopleRatio;	

									reportDataTable.Tables[0].Rows.Add(myrow);
									n++;
									}
									continue;
									
								// Tables with other names produce no rows.
								default:
									break;
							}
						}
					}
				}					
			}	
			
			// The whole UserDataTableData is returned, and the caller passes it straight to
			// SavaReportData.
			return reportDataTable;	
		}
	}
}
