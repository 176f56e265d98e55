/*
 * Reads and writes rows of the T_MEDICARETYPE_REPORT table through the IDataAccess held by the
 * instance. Write methods build a SqlStruct, which holds a statement and a list that pairs each
 * parameter name with a column name, and pass it to ExecuteNonQuery once per DataRow. Read methods
 * build a QueryParameterCollection, pass it with a new MedicareTypeReportData to ExecuteDataset,
 * and return that same dataset. Rows can be deleted by REPORTID or by INHOSID plus
 * CURRENTINHOSMARK, and can be queried by REPORTID, by in-hospital id, or by leave date range
 * joined with H_LeaveHos_Record. Every data method rethrows any failure as a LogonException.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

namespace EntityDAO.His.Medicare
{
	/// <summary>
	/// MedicareTypeReport 的摘要描述。
	///		線程安全性：static 成員是完全執行緒安全的，可從多個執行緒進行存取。 執行個體成員的完全線程安全則不被保證。
	/// </summary>
	public class MedicareTypeReportDAO : IEntityDAO
	{
		/// <summary>
		/// Data access object shared by every method. It is set only by the second constructor, and
		/// the instance never creates or disposes it. After the parameterless constructor it stays
		/// null, so each data method then fails and rethrows that failure as a LogonException.
		/// </summary>
		private IDataAccess data;
		
		/// <summary>
		/// MedicareTypeReportDAO 的摘要描述。
		/// </summary>
		public MedicareTypeReportDAO()
		{}

		/// <summary>
		/// Use this constructor for real work. The caller owns the data access object and decides
		/// its connection and transaction scope.
		/// </summary>
		public MedicareTypeReportDAO(IDataAccess data)
		{
			this.data = data;
		}

		/// <summary>
		/// 此方法主要為進行新增動作
		/// </summary>
		/// <param name="entityData">MedicareTypeReportData</param>
		public void insertEntity(DataSet entityData)
		{
			// Every row in the named table is inserted, whatever its RowState. A dataset with no
			// table of that name fails the lookup and ends in a LogonException. An empty table
			// runs no statement.
			try
			{
				// One SqlStruct is built before the loop and reused for every row. Only the row
				// values differ between executions.
				SqlStruct sqlStruct = new SqlStruct();

				sqlStruct.SqlString="INSERT INTO T_MEDICARETYPE_REPORT (BALANCEDATE,BIGMEDICAREMONEY,CHECKSELFMONEY,COMMONS,INHOSDAYS,INMEDICAREMONEY,LEECHDOMSELFMONEY,LEECHDOMYIMONEY,MEDICAREMONEY,MEDICATETYPE,OUTHOSDIAGNOSE,OUTTOTALMONEY,PATIENTNAME,PERSONTYPE,PUBLICPERSONMONEY,REPORTID,SPECIALCHECKMONEY,STARTMONEY,TOTALCHARGEMONEY,TOTALCHECKMONEY,TOTALLEECHDOMMONEY,TOTALMEDICAREMONEY,TOTALMONEY,TOTALSELFMONEY,TOTALSERVICEMONEY,WORKUNITTYPE,INHOSID,CURRENTINHOSMARK,WORKUNIT,MEDICARENUMBER) values (@BALANCEDATE,@BIGMEDICAREMONEY,@CHECKSELFMONEY,@COMMONS,@INHOSDAYS,@INMEDICAREMONEY,@LEECHDOMSELFMONEY,@LEECHDOMYIMONEY,@MEDICAREMONEY,@MEDICATETYPE,@OUTHOSDIAGNOSE,@OUTTOTALMONEY,@PATIENTNAME,@PERSONTYPE,@PUBLICPERSONMONEY,@REPORTID,@SPECIALCHECKMONEY,@STARTMONEY,@TOTALCHARGEMONEY,@TOTALCHECKMONEY,@TOTALLEECHDOMMONEY,@TOTALMEDICAREMONEY,@TOTALMONEY,@TOTALSELFMONEY,@TOTALSERVICEMONEY,@WORKUNITTYPE,@INHOSID,@CURRENTINHOSMARK,@WORKUNIT,@MEDICARENUMBER)";

				// The array length of 30 matches the 30 columns and 30 placeholders in the
				// statement above. Adding a column means changing all three together.
				sqlStruct.ParamFields=new ParamField[30]{new ParamField("@BALANCEDATE","BALANCEDATE"),
new ParamField("@BIGMEDICAREMONEY","BIGMEDICAREMONEY"),
new ParamField("@CHECKSELFMONEY","CHECKSELFMONEY"),
new ParamField("@COMMONS","COMMONS"),
new ParamField("@INHOSDAYS","INHOSDAYS"),
new ParamField("@INMEDICAREMONEY","INMEDICAREMONEY"),
new ParamField("@LEECHDOMSELFMONEY","LEECHDOMSELFMONEY"),
new ParamField("@LEECHDOMYIMONEY","LEECHDOMYIMONEY"),
new ParamField("@MEDICAREMONEY","MEDICAREMONEY"),
new ParamField("@MEDICATETYPE","MEDICATETYPE"),
new ParamField("@OUTHOSDIAGNOSE","OUTHOSDIAGNOSE"),
new ParamField("@OUTTOTALMONEY","OUTTOTALMONEY"),
new ParamField("@PATIENTNAME","PATIENTNAME"),
new ParamField("@PERSONTYPE","PERSONTYPE"),
new ParamField("@PUBLICPERSONMONEY","PUBLICPERSONMONEY"),
new ParamField("@REPORTID","REPORTID"),
new ParamField("@SPECIALCHECKMONEY","SPECIALCHECKMONEY"),
new ParamField("@STARTMONEY","STARTMONEY"),
new ParamField("@TOTALCHARGEMONEY","TOTALCHARGEMONEY"),
new ParamField("@TOTALCHECKMONEY","TOTALCHECKMONEY"),
new ParamField("@TOTALLEECHDOMMONEY","TOTALLEECHDOMMONEY"),
new ParamField("@TOTALMEDICAREMONEY","TOTALMEDICAREMONEY"),
new ParamField("@TOTALMONEY","TOTALMONEY"),
new ParamField("@TOTALSELFMONEY","TOTALSELFMONEY"),
new ParamField("@TOTALSERVICEMONEY","TOTALSERVICEMONEY"),
new ParamField("@WORKUNITTYPE","WORKUNITTYPE"),
new ParamField("@INHOSID","INHOSID"),
new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
new ParamField("@WORKUNIT","WORKUNIT"),
new ParamField("@MEDICARENUMBER","MEDICARENUMBER")};

				foreach (DataRow row in entityData.Tables["T_MEDICARETYPE_REPORT"].Rows)
				{
					data.ExecuteNonQuery(row, sqlStruct);
				}
			}
			catch(Exception objEx)
			{
				// The original message is kept and the original exception is passed as the inner
				// exception, so callers see one exception type. Every other method in this class
				// wraps its failures the same way.
				throw new LogonException(objEx.Message, objEx);
			}
		}

		/// <summary>
		/// 此方法主要為進行修改動作
		/// </summary>
		/// <param name="entityData">MedicareTypeReportData</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				// GetChanges returns a copy that holds only Added, Deleted and Modified rows, so
				// Unchanged rows are skipped. The later RejectChanges call touches only this copy.
				// If the dataset has no pending changes, GetChanges returns null and the call ends
				// in a LogonException. The same SqlStruct is reused across rows, so each case sets
				// both SqlString and ParamFields before it executes.
				foreach (DataRow row in entityData.GetChanges().Tables["T_MEDICARETYPE_REPORT"].Rows)
				{
					switch (row.RowState)
					{
						case DataRowState.Added :	
							// Added rows here write all 30 columns, as insertEntity does.
							sqlStruct.SqlString="INSERT INTO T_MEDICARETYPE_REPORT (BALANCEDATE,BIGMEDICAREMONEY,CHECKSELFMONEY,COMMONS,INHOSDAYS,INMEDICAREMONEY,LEECHDOMSELFMONEY,LEECHDOMYIMONEY,MEDICAREMONEY,MEDICATETYPE,OUTHOSDIAGNOSE,OUTTOTALMONEY,PATIENTNAME,PERSONTYPE,PUBLICPERSONMONEY,REPORTID,SPECIALCHECKMONEY,STARTMONEY,TOTALCHARGEMONEY,TOTALCHECKMONEY,TOTALLEECHDOMMONEY,TOTALMEDICAREMONEY,TOTALMONEY,TOTALSELFMONEY,TOTALSERVICEMONEY,WORKUNITTYPE,INHOSID,CURRENTINHOSMARK,WORKUNIT,MEDICARENUMBER) values (@BALANCEDATE,@BIGMEDICAREMONEY,@CHECKSELFMONEY,@COMMONS,@INHOSDAYS,@INMEDICAREMONEY,@LEECHDOMSELFMONEY,@LEECHDOMYIMONEY,@MEDICAREMONEY,@MEDICATETYPE,@OUTHOSDIAGNOSE,@OUTTOTALMONEY,@PATIENTNAME,@PERSONTYPE,@PUBLICPERSONMONEY,@REPORTID,@SPECIALCHECKMONEY,@STARTMONEY,@TOTALCHARGEMONEY,@TOTALCHECKMONEY,@TOTALLEECHDOMMONEY,@TOTALMEDICAREMONEY,@TOTALMONEY,@TOTALSELFMONEY,@TOTALSERVICEMONEY,@WORKUNITTYPE,@INHOSID,@CURRENTINHOSMARK,@WORKUNIT,@MEDICARENUMBER)";

							sqlStruct.ParamFields=new ParamField[30]{new ParamField("@BALANCEDATE","BALANCEDATE"),
new ParamField("@BIGMEDICAREMONEY","BIGMEDICAREMONEY"),
new ParamField("@CHECKSELFMONEY","CHECKSELFMONEY"),
new ParamField("@COMMONS","COMMONS"),
new ParamField("@INHOSDAYS","INHOSDAYS"),
new ParamField("@INMEDICAREMONEY","INMEDICAREMONEY"),
new ParamField("@LEECHDOMSELFMONEY","LEECHDOMSELFMONEY"),
new ParamField("@LEECHDOMYIMONEY","LEECHDOMYIMONEY"),
new ParamField("@MEDICAREMONEY","MEDICAREMONEY"),
new ParamField("@MEDICATETYPE","MEDICATETYPE"),
new ParamField("@OUTHOSDIAGNOSE","OUTHOSDIAGNOSE"),
new ParamField("@OUTTOTALMONEY","OUTTOTALMONEY"),
new ParamField("@PATIENTNAME","PATIENTNAME"),
new ParamField("@PERSONTYPE","PERSONTYPE"),
new ParamField("@PUBLICPERSONMONEY","PUBLICPERSONMONEY"),
new ParamField("@REPORTID","REPORTID"),
new ParamField("@SPECIALCHECKMONEY","SPECIALCHECKMONEY"),
new ParamField("@STARTMONEY","STARTMONEY"),
new ParamField("@TOTALCHARGEMONEY","TOTALCHARGEMONEY"),
new ParamField("@TOTALCHECKMONEY","TOTALCHECKMONEY"),
new ParamField("@TOTALLEECHDOMMONEY","TOTALLEECHDOMMONEY"),
new ParamField("@TOTALMEDICAREMONEY","TOTALMEDICAREMONEY"),
new ParamField("@TOTALMONEY","TOTALMONEY"),
new ParamField("@TOTALSELFMONEY","TOTALSELFMONEY"),
new ParamField("@TOTALSERVICEMONEY","TOTALSERVICEMONEY"),
new ParamField("@WORKUNITTYPE","WORKUNITTYPE"),
new ParamField("@INHOSID","INHOSID"),
new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
new ParamField("@WORKUNIT","WORKUNIT"),
new ParamField("@MEDICARENUMBER","MEDICARENUMBER")};

							data.ExecuteNonQuery(row,sqlStruct);
							break;
						// A deleted row is removed using only its REPORTID.
						case DataRowState.Deleted :
							sqlStruct.SqlString="DELETE FROM T_MEDICARETYPE_REPORT WHERE REPORTID=@REPORTID";

							sqlStruct.ParamFields=new ParamField[1]{new ParamField("@REPORTID","REPORTID")};
							// A deleted row's current values cannot be read. RejectChanges
							// restores the row's original values so that REPORTID can be bound.
							// This must come before ExecuteNonQuery.
							row.RejectChanges();
							data.ExecuteNonQuery(row,sqlStruct);
							break;
						case DataRowState.Modified :
							// The update keys on REPORTID and does not set INHOSID,
							// CURRENTINHOSMARK or MEDICARENUMBER. Edits to those three columns in
							// a modified row are not written. This is why the array below holds 27
							// entries and not 30.
							sqlStruct.SqlString="UPDATE T_MEDICARETYPE_REPORT SET BALANCEDATE=@BALANCEDATE,BIGMEDICAREMONEY=@BIGMEDICAREMONEY,CHECKSELFMONEY=@CHECKSELFMONEY,COMMONS=@COMMONS,INHOSDAYS=@INHOSDAYS,INMEDICAREMONEY=@INMEDICAREMONEY,LEECHDOMSELFMONEY=@LEECHDOMSELFMONEY,LEECHDOMYIMONEY=@LEECHDOMYIMONEY,MEDICAREMONEY=@MEDICAREMONEY,MEDICATETYPE=@MEDICATETYPE,OUTHOSDIAGNOSE=@OUTHOSDIAGNOSE,OUTTOTALMONEY=@OUTTOTALMONEY,PATIENTNAME=@PATIENTNAME,PERSONTYPE=@PERSONTYPE,PUBLICPERSONMONEY=@PUBLICPERSONMONEY,SPECIALCHECKMONEY=@SPECIALCHECKMONEY,STARTMONEY=@STARTMONEY,TOTALCHARGEMONEY=@TOTALCHARGEMONEY,TOTALCHECKMONEY=@TOTALCHECKMONEY,TOTALLEECHDOMMONEY=@TOTALLEECHDOMMONEY,TOTALMEDICAREMONEY=@TOTALMEDICAREMONEY,TOTALMONEY=@TOTALMONEY,TOTALSELFMONEY=@TOTALSELFMONEY,TOTALSERVICEMONEY=@TOTALSERVICEMONEY,WORKUNITTYPE=@WORKUNITTYPE,WORKUNIT=@WORKUNIT WHERE REPORTID=@REPORTID";

							sqlStruct.ParamFields=new ParamField[27]{new ParamField("@BALANCEDATE","BALANCEDATE"),
new ParamField("@BIGMEDICAREMONEY","BIGMEDICAREMONEY"),
new ParamField("@CHECKSELFMONEY","CHECKSELFMONEY"),
new ParamField("@COMMONS","COMMONS"),
new ParamField("@INHOSDAYS","INHOSDAYS"),
new ParamField("@INMEDICAREMONEY","INMEDICAREMONEY"),
new ParamField("@LEECHDOMSELFMONEY","LEECHDOMSELFMONEY"),
new ParamField("@LEECHDOMYIMONEY","LEECHDOMYIMONEY"),
new ParamField("@MEDICAREMONEY","MEDICAREMONEY"),
new ParamField("@MEDICATETYPE","MEDICATETYPE"),
new ParamField("@OUTHOSDIAGNOSE","OUTHOSDIAGNOSE"),
new ParamField("@OUTTOTALMONEY","OUTTOTALMONEY"),
new ParamField("@PATIENTNAME","PATIENTNAME"),
new ParamField("@PERSONTYPE","PERSONTYPE"),
new ParamField("@PUBLICPERSONMONEY","PUBLICPERSONMONEY"),
new ParamField("@SPECIALCHECKMONEY","SPECIALCHECKMONEY"),
new ParamField("@STARTMONEY","STARTMONEY"),
new ParamField("@TOTALCHARGEMONEY","TOTALCHARGEMONEY"),
new ParamField("@TOTALCHECKMONEY","TOTALCHECKMONEY"),
new ParamField("@TOTALLEECHDOMMONEY","TOTALLEECHDOMMONEY"),
new ParamField("@TOTALMEDICAREMONEY","TOTALMEDICAREMONEY"),
new ParamField("@TOTALMONEY","TOTALMONEY"),
new ParamField("@TOTALSELFMONEY","TOTALSELFMONEY"),
new ParamField("@TOTALSERVICEMONEY","TOTALSERVICEMONEY"),
new ParamField("@WORKUNITTYPE","WORKUNITTYPE"),
new ParamField("@REPORTID","REPORTID"),
new ParamField("@WORKUNIT","WORKUNIT")};

							data.ExecuteNonQuery(row,sqlStruct);
							break;
					}
	
				}
			}
			catch(Exception objEx)
			{
				throw new LogonException(objEx.Message, objEx);
			}
		}

		/// <summary>
		/// 刪除
		/// </summary>
		/// <param name="entityData">MedicareTypeReportData實體</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				// Unlike updateEntity, this method does not look at RowState. Every row in the
				// table is deleted by its REPORTID. Rows must therefore be in a readable state; a
				// row already marked Deleted cannot supply REPORTID.
				SqlStruct sqlStruct = new SqlStruct();
				sqlStruct.SqlString="DELETE FROM T_MEDICARETYPE_REPORT WHERE REPORTID=@REPORTID";

				sqlStruct.ParamFields=new ParamField[1]{new ParamField("@REPORTID","REPORTID")};

				foreach (DataRow row in entityData.Tables["T_MEDICARETYPE_REPORT"].Rows)
				{
					data.ExecuteNonQuery(row,sqlStruct);
				}
			}
			catch(Exception objEx)
			{
				throw new LogonException(objEx.Message, objEx);
			}
		}

		/// <summary>
		/// 刪除醫療報表
		/// </summary>
		/// <param name="inHosID">住院號</param>
		/// <param name="currentMark">住院次數</param>
		public void deleteMedicareReport(string inHosID, int currentMark)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				// Deletes every report row for one hospital stay, identified by INHOSID together
				// with CURRENTINHOSMARK. Zero or several rows may match.
				sqlStruct.SqlString = "DELETE FROM T_MEDICARETYPE_REPORT WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK";
				sqlStruct.ParamFields = new ParamField[2]{new ParamField("@INHOSID","INHOSID"),
new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK")};

				// ExecuteNonQuery takes a DataRow, so this method builds a throwaway one-row table
				// to carry the two arguments. The column names match the second value of each
				// ParamField above.
				DataTable paramTable = new DataTable("T_MEDICARETYPE_REPORT");
				paramTable.Columns.Add("INHOSID", typeof(string));
				paramTable.Columns.Add("CURRENTINHOSMARK", typeof(int));
				DataRow paramRow = paramTable.NewRow();
				// A null inHosID is stored as an empty string. For example, a null id with
				// currentMark 2 deletes rows where INHOSID is the empty string and
				// CURRENTINHOSMARK is 2.
				paramRow["INHOSID"] = inHosID == null ? "" : inHosID;
				paramRow["CURRENTINHOSMARK"] = currentMark;
				paramTable.Rows.Add(paramRow);

				data.ExecuteNonQuery(paramRow, sqlStruct); 
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 依傳入值查詢是否有與資料庫吻合的資料
		/// </summary>
		/// <param name="strKeyValue">要查詢的值</param>
		/// <returns>MedicareTypeReportData實體</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{				
				SqlStruct sqlStruct = new SqlStruct();
				string strSql="";
			
				QueryParameterCollection  data_params;
				EntityData.His.Medicare.MedicareTypeReportData daChartResult = new EntityData.His.Medicare.MedicareTypeReportData();
	
				// The select list returns 28 columns. It leaves out INHOSID and CURRENTINHOSMARK,
				// so those fields stay empty in the returned dataset.
				strSql = "SELECT T_MEDICARETYPE_REPORT.BALANCEDATE,T_MEDICARETYPE_REPORT.BIGMEDICAREMONEY,T_MEDICARETYPE_REPORT.CHECKSELFMONEY,T_MEDICARETYPE_REPORT.COMMONS,T_MEDICARETYPE_REPORT.INHOSDAYS,T_MEDICARETYPE_REPORT.INMEDICAREMONEY,T_MEDICARETYPE_REPORT.LEECHDOMSELFMONEY,T_MEDICARETYPE_REPORT.LEECHDOMYIMONEY,T_MEDICARETYPE_REPORT.MEDICAREMONEY,T_MEDICARETYPE_REPORT.MEDICATETYPE,T_MEDICARETYPE_REPORT.OUTHOSDIAGNOSE,T_MEDICARETYPE_REPORT.OUTTOTALMONEY,T_MEDICARETYPE_REPORT.PATIENTNAME,T_MEDICARETYPE_REPORT.PERSONTYPE,T_MEDICARETYPE_REPORT.PUBLICPERSONMONEY,T_MEDICARETYPE_REPORT.REPORTID,T_MEDICARETYPE_REPORT.SPECIALCHECKMONEY,T_MEDICARETYPE_REPORT.STARTMONEY,T_MEDICARETYPE_REPORT.TOTALCHARGEMONEY,T_MEDICARETYPE_REPORT.TOTALCHECKMONEY,T_MEDICARETYPE_REPORT.TOTALLEECHDOMMONEY,T_MEDICARETYPE_REPORT.TOTALMEDICAREMONEY,T_MEDICARETYPE_REPORT.TOTALMONEY,T_MEDICARETYPE_REPORT.TOTALSELFMONEY,T_MEDICARETYPE_REPORT.TOTALSERVICEMONEY,T_MEDICARETYPE_REPORT.WORKUNITTYPE,T_MEDICARETYPE_REPORT.WORKUNIT,T_MEDICARETYPE_REPORT.MEDICARENUMBER from T_MEDICARETYPE_REPORT WHERE REPORTID=@REPORTID"; 
				data_params = new QueryParameterCollection(1);
			
				data_params.Add("@REPORTID", strKeyValue);

				// The caller reads the result from the same MedicareTypeReportData instance handed
				// in here, under the table name given. If no row matches, an unfilled dataset is
				// still returned and no exception is thrown.
				data.ExecuteDataset(strSql, data_params, daChartResult, "T_MEDICARETYPE_REPORT");
	
				return daChartResult;			
			}
			catch(Exception objEx)
			{
				throw new LogonException(objEx.Message, objEx);
			}
		}

		/// <summary>
		/// 依傳入值查詢是否有與資料庫吻合的資料
		/// </summary>
		/// <param name="KeyValue">要查詢的值</param>
		/// <returns>MedicareTypeReportData實體</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{				
				string strSql="";
			
				QueryParameterCollection  data_params;
				EntityData.His.Medicare.MedicareTypeReportData daChartResult = new EntityData.His.Medicare.MedicareTypeReportData();
	
				strSql = "SELECT T_MEDICARETYPE_REPORT.BALANCEDATE,T_MEDICARETYPE_REPORT.BIGMEDICAREMONEY,T_MEDICARETYPE_REPORT.CHECKSELFMONEY,T_MEDICARETYPE_REPORT.COMMONS,T_MEDICARETYPE_REPORT.INHOSDAYS,T_MEDICARETYPE_REPORT.INMEDICAREMONEY,T_MEDICARETYPE_REPORT.LEECHDOMSELFMONEY,T_MEDICARETYPE_REPORT.LEECHDOMYIMONEY,T_MEDICARETYPE_REPORT.MEDICAREMONEY,T_MEDICARETYPE_REPORT.MEDICATETYPE,T_MEDICARETYPE_REPORT.OUTHOSDIAGNOSE,T_MEDICARETYPE_REPORT.OUTTOTALMONEY,T_MEDICARETYPE_REPORT.PATIENTNAME,T_MEDICARETYPE_REPORT.PERSONTYPE,T_MEDICARETYPE_REPORT.PUBLICPERSONMONEY,T_MEDICARETYPE_REPORT.REPORTID,T_MEDICARETYPE_REPORT.SPECIALCHECKMONEY,T_MEDICARETYPE_REPORT.STARTMONEY,T_MEDICARETYPE_REPORT.TOTALCHARGEMONEY,T_MEDICARETYPE_REPORT.TOTALCHECKMONEY,T_MEDICARETYPE_REPORT.TOTALLEECHDOMMONEY,T_MEDICARETYPE_REPORT.TOTALMEDICAREMONEY,T_MEDICARETYPE_REPORT.TOTALMONEY,T_MEDICARETYPE_REPORT.TOTALSELFMONEY,T_MEDICARETYPE_REPORT.TOTALSERVICEMONEY,T_MEDICARETYPE_REPORT.WORKUNITTYPE,T_MEDICARETYPE_REPORT.WORKUNIT,T_MEDICARETYPE_REPORT.MEDICARENUMBER from T_MEDICARETYPE_REPORT WHERE REPORTID=@REPORTID"; 
				data_params = new QueryParameterCollection(1);
            
				// Only the first element is used as the REPORTID and any further elements are
				// ignored. An empty list throws ArgumentOutOfRangeException, which is rethrown as
				// a LogonException.
				data_params.Add("@REPORTID",KeyValue[0]);

				data.ExecuteDataset(strSql, data_params, daChartResult, "T_MEDICARETYPE_REPORT");

				return daChartResult;			
			}
			catch(Exception objEx)
			{
				throw new LogonException(objEx.Message, objEx);
			}
		}

		/// <summary>
		/// 查詢醫療主報表
		/// </summary>
		/// <returns>MedicareTypeReportData</returns>
		public DataSet  MedicareReport(string beginDate, string endDate, string medicareType)
		{
			try
			{				
				string strSql="";			
				QueryParameterCollection  data_params;
				EntityData.His.Medicare.MedicareTypeReportData daChartResult = new EntityData.His.Medicare.MedicareTypeReportData();
	
				// Report rows are joined to leave records on both INHOSID and CURRENTINHOSMARK. A
				// report with no matching leave record is left out. A report with several matching
				// leave records appears once per match. The leave date is compared as text against
				// the char() form of Leavehostransactdate, and both bounds are inclusive. The
				// bounds must therefore be written in that same text form for the range to select
				// correctly. The extra "number" column numbers the result rows in ascending
				// MEDICATETYPE order.
				strSql = "SELECT row_number() over(order by T_MEDICARETYPE_REPORT.medicatetype asc) as number, T_MEDICARETYPE_REPORT.BALANCEDATE,T_MEDICARETYPE_REPORT.BIGMEDICAREMONEY,T_MEDICARETYPE_REPORT.CHECKSELFMONEY,T_MEDICARETYPE_REPORT.COMMONS,T_MEDICARETYPE_REPORT.INHOSDAYS,T_MEDICARETYPE_REPORT.INMEDICAREMONEY,T_MEDICARETYPE_REPORT.LEECHDOMSELFMONEY,T_MEDICARETYPE_REPORT.LEECHDOMYIMONEY,T_MEDICARETYPE_REPORT.MEDICAREMONEY,T_MEDICARETYPE_REPORT.MEDICATETYPE,T_MEDICARETYPE_REPORT.OUTHOSDIAGNOSE,T_MEDICARETYPE_REPORT.OUTTOTALMONEY,T_MEDICARETYPE_REPORT.PATIENTNAME,T_MEDICARETYPE_REPORT.PERSONTYPE,T_MEDICARETYPE_REPORT.PUBLICPERSONMONEY,T_MEDICARETYPE_REPORT.REPORTID,T_MEDICARETYPE_REPORT.SPECIALCHECKMONEY,T_MEDICARETYPE_REPORT.STARTMONEY,T_MEDICARETYPE_REPORT.TOTALCHARGEMONEY,T_MEDICARETYPE_REPORT.TOTALCHECKMONEY,T_MEDICARETYPE_REPORT.TOTALLEECHDOMMONEY,T_MEDICARETYPE_REPORT.TOTALMEDICAREMONEY,T_MEDICARETYPE_REPORT.TOTALMONEY,T_MEDICARETYPE_REPORT.TOTALSELFMONEY,T_MEDICARETYPE_REPORT.TOTALSERVICEMONEY,T_MEDICARETYPE_REPORT.WORKUNITTYPE,T_MEDICARETYPE_REPORT.WORKUNIT,T_MEDICARETYPE_REPORT.MEDICARENUMBER from T_MEDICARETYPE_REPORT,H_LeaveHos_Record WHERE T_MEDICARETYPE_REPORT.inhosid=H_LeaveHos_Record.inhosid and T_MEDICARETYPE_REPORT.currentinhosmark=H_LeaveHos_Record.currentinhosmark and char(H_LeaveHos_Record.Leavehostransactdate)>=@beginDate and char(H_LeaveHos_Record.Leavehostransactdate)<=@endDate and T_MEDICARETYPE_REPORT.MedicateType like @MedicareType";	
				data_params = new QueryParameterCollection(3);
			
				data_params.Add("@beginDate", beginDate);
				data_params.Add("@endDate", endDate);
				// medicareType is matched with LIKE, so callers may pass SQL wildcards. For
				// example, "%" accepts every type, while a value without wildcards matches one
				// type exactly.
				data_params.Add("@MedicareType", medicareType);

				data.ExecuteDataset(strSql,data_params,daChartResult, "T_MEDICARETYPE_REPORT");
	
				return daChartResult;
			}
			catch(Exception objEx)
			{
				throw new LogonException(objEx.Message, objEx);
			}
		}

		/// <summary>
		/// 依InHosID查詢
		/// </summary>
		public DataSet MedicareReportByInHosID(string inHosID, int currentInhosMark)
		{
			try
			{				
				string strSql="";			
				QueryParameterCollection  data_params;
				EntityData.His.Medicare.MedicareTypeReportData medicareReportData = new EntityData.His.Medicare.MedicareTypeReportData();
	
				// SELECT * returns every column, including INHOSID and CURRENTINHOSMARK, which the
				// FindByPrimaryKey queries leave out. The result can hold several rows, one for
				// each report stored for that stay.
				strSql = "SELECT * FROM T_MEDICARETYPE_REPORT WHERE INHOSID = :INHOSID AND CURRENTINHOSMARK = :CURRENTINHOSMARK";
				data_params = new QueryParameterCollection(2);
				data_params.Add("@INHOSID", inHosID);
				// The stay number is passed as an int. The lookup is on the two values together,
				// so the same inHosID with a different currentInhosMark finds other rows.
				data_params.Add("@CURRENTINHOSMARK", currentInhosMark);

				data.ExecuteDataset(strSql,data_params, medicareReportData, "T_MEDICARETYPE_REPORT");
	
				return medicareReportData;
			}
			catch(Exception objEx)
			{
				throw new LogonException(objEx.Message, objEx);
			}
		}
	}
}
