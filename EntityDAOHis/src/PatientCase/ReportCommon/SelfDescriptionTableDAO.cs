/*
 * Reads and writes report description rows in R_SELFDESCRIPTIONTABLE through the IDataAccess
 * passed to the constructor. Writes take rows from the DataSet table of that name: insertEntity
 * and deleteEntity send every row, and updateEntity picks INSERT, DELETE or UPDATE from each
 * changed row's state. Reads filter by report id, report name or Chinese name and return a new
 * SelfDescriptionTableData. GetTableSchemaInfo chains two queries, first finding a report's id by
 * name and then loading that report's field rows from R_FIELDDESCRIPTIONTABLE into the same
 * DataSet. Each method rethrows failures as LogonException with the original message and inner
 * exception.
 */
using System;
using System.Data;
using EntityData.His.PatientCase.ReportCommon;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

namespace EntityDAO.His.PatientCase.ReportCommon
{
	public class SelfDescriptionTableDAO: IEntityDAO
	{
		/// <summary>
		/// Every query and write goes through this gateway. Only the one-argument constructor sets
		/// it, so on an instance made with the parameterless one it stays null and each call
		/// throws, which surfaces as LogonException.
		/// </summary>
		private IDataAccess data;
		public SelfDescriptionTableDAO()
		{
		}

		public SelfDescriptionTableDAO(IDataAccess data)
		{
			this.data = data;
		}
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct _sqlStruct = new SqlStruct();
				// OPERATOR and DATE are written as quoted identifiers. Their placeholders are
				// named @FIELDOPERATOR and @FIELDDATE, and the list below maps those names back to
				// the OPERATOR and DATE columns.
				_sqlStruct.SqlString = "INSERT INTO R_SELFDESCRIPTIONTABLE (REPORTID,REPORTNAME,REPORTCHINESENAME,ISFIXEDDATA,REPORTDATAUNIT,\"OPERATOR\",\"DATE\",REFLECTIONCLASSNAME) "+
					"VALUES (@REPORTID,@REPORTNAME,@REPORTCHINESENAME,@ISFIXEDDATA,@REPORTDATAUNIT,@FIELDOPERATOR,@FIELDDATE,@REFLECTIONCLASSNAME)";
				// Each ParamField pairs a placeholder in SqlString with the DataRow column whose
				// value fills it when the row is executed.
				_sqlStruct.ParamFields = new ParamField[]{
							new ParamField("@REPORTID","REPORTID"),
							new ParamField("@REPORTNAME","REPORTNAME"),
							new ParamField("@REPORTCHINESENAME","REPORTCHINESENAME"),
							new ParamField("@ISFIXEDDATA","ISFIXEDDATA"),
							new ParamField("@REPORTDATAUNIT","REPORTDATAUNIT"),
							new ParamField("@FIELDOPERATOR","OPERATOR"),
							new ParamField("@FIELDDATE","DATE"),
							new ParamField("@REFLECTIONCLASSNAME","REFLECTIONCLASSNAME")};
				// One INSERT is sent per row, whatever the row's state. If the DataSet has no
				// table by this name the lookup yields null and the loop throws.
				foreach(DataRow dr in entityData.Tables["R_SELFDESCRIPTIONTABLE"].Rows) 
				{
					data.ExecuteNonQuery(dr,_sqlStruct);
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		public void updateEntity(DataSet entityData)
		{
			try	
			{
				SqlStruct _sqlStruct = new SqlStruct();

				// GetChanges returns a copy holding only rows changed since the last
				// AcceptChanges. One SqlStruct is reused, so every case sets both SqlString and
				// ParamFields before executing.
				foreach(DataRow dr in entityData.GetChanges().Tables["R_SELFDESCRIPTIONTABLE"].Rows) 
				{
					switch(dr.RowState)
					{
						case DataRowState.Added:
							_sqlStruct.SqlString = "INSERT INTO R_SELFDESCRIPTIONTABLE (REPORTID,REPORTNAME,REPORTCHINESENAME,ISFIXEDDATA,REPORTDATAUNIT,\"OPERATOR\",\"DATE\",REFLECTIONCLASSNAME) "+
								"VALUES (@REPORTID,@REPORTNAME,@REPORTCHINESENAME,@ISFIXEDDATA,@REPORTDATAUNIT,@FIELDOPERATOR,@FIELDDATE,@REFLECTIONCLASSNAME)";
							_sqlStruct.ParamFields = new ParamField[]{
										 new ParamField("@REPORTID","REPORTID"),
										 new ParamField("@REPORTNAME","REPORTNAME"),
										 new ParamField("@REPORTCHINESENAME","REPORTCHINESENAME"),
										 new ParamField("@ISFIXEDDATA","ISFIXEDDATA"),
										 new ParamField("@REPORTDATAUNIT","REPORTDATAUNIT"),
										new ParamField("@FIELDOPERATOR","OPERATOR"),
										new ParamField("@FIELDDATE","DATE"),
										new ParamField("@REFLECTIONCLASSNAME","REFLECTIONCLASSNAME")};

							data.ExecuteNonQuery(dr,_sqlStruct);
							break;
						case DataRowState.Deleted:
							_sqlStruct.SqlString = "DELETE FROM R_SELFDESCRIPTIONTABLE WHERE REPORTID=@REPORTID";
							_sqlStruct.ParamFields = new ParamField[]{
										 new ParamField("@REPORTID","REPORTID")};
							// A Deleted row's current values can't be read, so RejectChanges
							// restores its original values and the REPORTID parameter can be
							// filled. This changes only the row in the GetChanges copy, not
							// entityData.
							dr.RejectChanges();
							data.ExecuteNonQuery(dr,_sqlStruct);
							break;
						case DataRowState.Modified:
							// The UPDATE matches on REPORTID, so a row's id can't be changed this
							// way. The other seven columns are rewritten from the row.
							_sqlStruct.SqlString = "UPDATE R_SELFDESCRIPTIONTABLE SET "+
								"REPORTNAME=@REPORTNAME,REPORTCHINESENAME=@REPORTCHINESENAME,ISFIXEDDATA=@ISFIXEDDATA,REPORTDATAUNIT=@REPORTDATAUNIT,\"OPERATOR\"=@FIELDOPERATOR,\"DATE\"=@FIELDDATE,REFLECTIONCLASSNAME = @REFLECTIONCLASSNAME "+
								"WHERE REPORTID=@REPORTID ";
							_sqlStruct.ParamFields = new ParamField[]{
																 new ParamField("@REPORTID","REPORTID"),
										 new ParamField("@REPORTNAME","REPORTNAME"),
										 new ParamField("@REPORTCHINESENAME","REPORTCHINESENAME"),
										 new ParamField("@ISFIXEDDATA","ISFIXEDDATA"),
										 new ParamField("@REPORTDATAUNIT","REPORTDATAUNIT"),
										new ParamField("@FIELDOPERATOR","OPERATOR"),
										new ParamField("@FIELDDATE","DATE"),
										new ParamField("@REFLECTIONCLASSNAME","REFLECTIONCLASSNAME")};
							data.ExecuteNonQuery(dr,_sqlStruct);
							break;
					}//end of switch
				}//end of foreach
			}//end of try
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct _sqlStruct = new SqlStruct();
				// Every row in the table is deleted by its REPORTID, whatever the row's state.
				_sqlStruct.SqlString = "DELETE FROM R_SELFDESCRIPTIONTABLE WHERE REPORTID=@REPORTID";
				_sqlStruct.ParamFields = new ParamField[]{
							 new ParamField("@REPORTID","REPORTID")};
				foreach (DataRow dr in entityData.Tables["R_SELFDESCRIPTIONTABLE"].Rows) 
				{
					data.ExecuteNonQuery(dr, _sqlStruct);
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// Fills a new SelfDescriptionTableData with the rows whose REPORTID equals the key.
		/// </summary>
		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			try
			{
				SqlStruct _sqlStruct = new SqlStruct();
				string sqlQuery = "";
				QueryParameterCollection _cmdParms;
				SelfDescriptionTableData tbData = new SelfDescriptionTableData();
				sqlQuery = "SELECT * FROM R_SELFDESCRIPTIONTABLE WHERE REPORTID=@REPORTID";
				_cmdParms = new QueryParameterCollection(1);
				_cmdParms.Add("@REPORTID",strKeyValue);
				data.ExecuteDataset(sqlQuery,_cmdParms,tbData,"R_SELFDESCRIPTIONTABLE");
				return tbData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// Only the first element of KeyValue is used. An empty list makes KeyValue[0] throw, which
		/// is rethrown as LogonException.
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct _sqlStruct = new SqlStruct();
				string sqlQuery = "";
				SelfDescriptionTableData tbData = new SelfDescriptionTableData();
				QueryParameterCollection _cmdParms;
				sqlQuery = "SELECT * FROM R_SELFDESCRIPTIONTABLE WHERE REPORTID=@REPORTID";
				_cmdParms = new QueryParameterCollection(1);
				_cmdParms.Add("@REPORTID",KeyValue[0]);
				data.ExecuteDataset(sqlQuery,_cmdParms,tbData,"R_SELFDESCRIPTIONTABLE");
				return tbData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 根据报表的名称查询报表的信息
		/// </summary>
		/// <param name="reportName">报表的名称</param>
		/// <returns>报表的信息</returns>
		public DataSet FindReportByName(string reportName) 
		{
			try
			{
				SqlStruct _sqlStruct = new SqlStruct();
				string sqlQuery = "";
				QueryParameterCollection _cmdParms;
				SelfDescriptionTableData tbData = new SelfDescriptionTableData();
				// The query uses an exact match on REPORTNAME, and every matching row is returned.
				sqlQuery = "SELECT * FROM R_SELFDESCRIPTIONTABLE WHERE REPORTNAME=@REPORTNAME";
				_cmdParms = new QueryParameterCollection(1);
				_cmdParms.Add("@REPORTNAME",reportName);
				data.ExecuteDataset(sqlQuery,_cmdParms,tbData,"R_SELFDESCRIPTIONTABLE");
				return tbData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}

		}

		/// <summary>
		/// 根据报表的编号查询报表的信息
		/// </summary>
		/// <param name="reportid">报表的编号</param>
		/// <returns>报表的信息</returns>
		public DataSet FindReportByReportid(string reportid) 
		{
			try
			{
				SqlStruct _sqlStruct = new SqlStruct();
				// Only four columns are selected, so ISFIXEDDATA, REPORTDATAUNIT, OPERATOR and
				// DATE get no values in the result.
				_sqlStruct.SqlString = "SELECT REPORTID,REPORTNAME,REPORTCHINESENAME,REFLECTIONCLASSNAME FROM R_SELFDESCRIPTIONTABLE WHERE REPORTID = @REPORTID";
				QueryParameterCollection _cmdParms = new QueryParameterCollection(1);
				_cmdParms.Add("@REPORTID",reportid);
				SelfDescriptionTableData  tbData = new SelfDescriptionTableData ();
				data.ExecuteDataset(_sqlStruct.SqlString,_cmdParms,tbData,"R_SELFDESCRIPTIONTABLE");
				return tbData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}

		}

		public DataSet GetTableSchemaInfo(string reportname)
		{
			try
			{
				SqlStruct _sqlStruct = new SqlStruct();
				// A plain DataSet, not the typed one, receives both tables filled below.
				DataSet ds = new DataSet();
				_sqlStruct.SqlString = "SELECT * FROM R_SELFDESCRIPTIONTABLE WHERE REPORTNAME = @reportname";
				QueryParameterCollection _cmdParms = new QueryParameterCollection(1);
				_cmdParms.Add("@reportname",reportname);
				data.ExecuteDataset(_sqlStruct.SqlString,_cmdParms,ds,"R_SELFDESCRIPTIONTABLE");
				// REPORTID comes from the first row matching the name. If no report has that name,
				// Rows[0] throws and the call ends in LogonException. For example, a name whose
				// row holds id 7 makes the next query load field rows for REPORTID "7".
				string reportid = ds.Tables["R_SELFDESCRIPTIONTABLE"].Rows[0]["REPORTID"].ToString() ;
				// Field rows come back sorted by FIELDNAMEDISPLAYINDEX, so their table order
				// follows that index.
				_sqlStruct.SqlString = "SELECT * FROM R_FIELDDESCRIPTIONTABLE WHERE REPORTID=@REPORTID ORDER BY FIELDNAMEDISPLAYINDEX";
				_cmdParms = new QueryParameterCollection(1);
				_cmdParms.Add("@REPORTID",reportid);
				data.ExecuteDataset(_sqlStruct.SqlString,_cmdParms,ds,"R_FIELDDESCRIPTIONTABLE");
				return ds;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 根据包的中文名来查自定义的元数据表
		/// </summary>
		/// <param name="reportname">包的中文名</param>
		/// <returns></returns>
		public DataSet GetSelf_TableSchemaInfoByChineseName(string reportname)
		{
			try
			{
				SqlStruct _sqlStruct = new SqlStruct();
				// The filter is on REPORTCHINESENAME even though the placeholder is called
				// @REPORTNAME.
				_sqlStruct.SqlString = "SELECT * FROM R_SELFDESCRIPTIONTABLE WHERE REPORTCHINESENAME = @REPORTNAME";
				QueryParameterCollection _cmdParms = new QueryParameterCollection(1);
				_cmdParms.Add("@REPORTNAME",reportname);
				SelfDescriptionTableData tbData = new SelfDescriptionTableData();
				data.ExecuteDataset(_sqlStruct.SqlString,_cmdParms,tbData,"R_SELFDESCRIPTIONTABLE");
				return tbData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		public DataSet GetSelf_TableSchemaInfo(string reportname)
		{
			try
			{
				SqlStruct _sqlStruct = new SqlStruct();
				// This runs the same REPORTNAME query as FindReportByName.
				_sqlStruct.SqlString = "SELECT * FROM R_SELFDESCRIPTIONTABLE WHERE REPORTNAME = @REPORTNAME";
				QueryParameterCollection _cmdParms = new QueryParameterCollection(1);
				_cmdParms.Add("@REPORTNAME",reportname);
				SelfDescriptionTableData tbData = new SelfDescriptionTableData();
				data.ExecuteDataset(_sqlStruct.SqlString,_cmdParms,tbData,"R_SELFDESCRIPTIONTABLE");
				return tbData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		public DataSet GetSelf_TableSchemaInfo()
		{
			try
			{
				SqlStruct _sqlStruct = new SqlStruct();
				// There is no filter, so every row is loaded, using the ExecuteDataset overload
				// that takes no parameters.
				_sqlStruct.SqlString = "SELECT *  FROM R_SELFDESCRIPTIONTABLE ";
				SelfDescriptionTableData tbData = new SelfDescriptionTableData();
				data.ExecuteDataset(_sqlStruct.SqlString,tbData,"R_SELFDESCRIPTIONTABLE");
				return tbData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
	}
}
