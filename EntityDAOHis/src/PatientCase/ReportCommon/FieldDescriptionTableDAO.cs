/*
 * Stores and reads the rows of R_FIELDDESCRIPTIONTABLE, which has one row per field of a report,
 * keyed by REPORTID and FIELDID. All work goes through the IDataAccess held in the data field.
 * Each write method looks up the R_FIELDDESCRIPTIONTABLE table in the DataSet it is given and runs
 * one parameterized statement per row. Each ParamField maps a SQL parameter to the row column its
 * value is read from. updateEntity chooses the statement from each changed row's RowState and
 * gives new rows an ID before inserting them, while the query methods fill a new
 * FieldDescriptionTableData. Every method rethrows any failure as a LogonException built from the
 * original message and exception.
 */
using Sylatro.Data;
using System;
using System.Data;

namespace EntityDAO.His.PatientCase.ReportCommon
{
	/// <summary>
	/// Implements IEntityDAO for report field descriptions; each instance works against the single
	/// IDataAccess given at construction.
	/// </summary>
	public class FieldDescriptionTableDAO : Sylatro.Framework.IEntityDAO
	{
		/// <summary>
		/// Stays null when the parameterless constructor is used, so any method that reaches the
		/// database then fails and the failure surfaces as a LogonException.
		/// </summary>
		private IDataAccess data;
		public FieldDescriptionTableDAO()
		{
		}
		/// <summary>
		/// Keeps the IDataAccess that every query and statement runs through; this class never
		/// opens, closes or replaces it.
		/// </summary>
		public FieldDescriptionTableDAO(IDataAccess data)
		{
			this.data = data;
		}

		/// <summary>
		/// Inserts every row of the table as it stands, whatever its RowState, and uses each row's
		/// own FIELDID unchanged; unlike the Added branch of updateEntity, no ID is generated here.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct SqlStruct = new SqlStruct();
				SqlStruct.SqlString = "INSERT INTO R_FIELDDESCRIPTIONTABLE (ISTWODIMENSIONAL,DEFAULTVALUE,ISSELECTED,REPORTID,FIELDID,FIELDNAME,FIELDCHINESENAME,DATATYPE,LENGTH,PRECISION,DATASOURCEREFERENCE,FIELDNAMEDISPLAYINDEX,FORMULA,OPTIONVALUES) VALUES (@ISTWODIMENSIONAL,@DEFAULTVALUE,@ISSELECTED,@REPORTID,@FIELDID,@FIELDNAME,@FIELDCHINESENAME,@DATATYPE,@LENGTH,@PRECISION,@DATASOURCEREFERENCE,@FIELDNAMEDISPLAYINDEX,@FORMULA,@OPTIONVALUES)";

				SqlStruct.ParamFields = new ParamField[] { 
					new ParamField("@ISTWODIMENSIONAL","ISTWODIMENSIONAL"),
					new ParamField("@DEFAULTVALUE","DEFAULTVALUE"),
					new ParamField("@ISSELECTED","ISSELECTED"),
					new ParamField("@REPORTID","REPORTID"),
					new ParamField("@FIELDID","FIELDID"),
					new ParamField("@FIELDNAME","FIELDNAME"),
					new ParamField("@FIELDCHINESENAME","FIELDCHINESENAME"),
					new ParamField("@DATATYPE","DATATYPE"),
					new ParamField("@LENGTH","LENGTH"),
					new ParamField("@PRECISION","PRECISION"),
					new ParamField("@DATASOURCEREFERENCE","DATASOURCEREFERENCE"),
					new ParamField("@FIELDNAMEDISPLAYINDEX","FIELDNAMEDISPLAYINDEX"),
					new ParamField("@FORMULA","FORMULA"),
					new ParamField("@OPTIONVALUES","OPTIONVALUES")};

				// If the DataSet has no R_FIELDDESCRIPTIONTABLE table, the indexer returns null
				// and the loop throws before any insert runs.
				foreach (DataRow SourceRow in entityData.Tables["R_FIELDDESCRIPTIONTABLE"].Rows)
				{
					data.ExecuteNonQuery(SourceRow, SqlStruct);
				}

			}
			catch (Exception ex)
			{
				// Every failure, whether a missing table or a database error, is rethrown as
				// LogonException with the original exception passed along, so callers catch that
				// one type.
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Writes only pending changes: GetChanges returns a copy that holds just the added,
		/// modified and deleted rows, or null when there are none, in which case the loop throws.
		/// Because these rows are copies, the IDs assigned and RejectChanges calls below never
		/// reach the caller's entityData.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				// One SqlStruct is reused for every row; each case sets both SqlString and
				// ParamFields before executing, so no statement carries over from the previous
				// row.
				SqlStruct SqlStruct = new SqlStruct();


				foreach (DataRow SourceRow in entityData.GetChanges().Tables["R_FIELDDESCRIPTIONTABLE"].Rows)
				{
					switch (SourceRow.RowState)
					{
						case DataRowState.Added:

							// A new row gets its FIELDID from GetMaxSerialNo on this same
							// connection, which overwrites any value the caller set; the insert
							// then binds that ID through @FIELDID.
							string Fieldid = ReportIdAndFieldIdMaxNoDAO.GetMaxSerialNo(this.data, "FIELDID");
							SourceRow["FIELDID"] = Fieldid;
							SqlStruct.SqlString = "INSERT INTO R_FIELDDESCRIPTIONTABLE (ISTWODIMENSIONAL,DEFAULTVALUE,ISSELECTED,REPORTID,FIELDID,FIELDNAME,FIELDCHINESENAME,DATATYPE,LENGTH,PRECISION,DATASOURCEREFERENCE,FIELDNAMEDISPLAYINDEX,FORMULA,OPTIONVALUES) VALUES (@ISTWODIMENSIONAL,@DEFAULTVALUE,@ISSELECTED,@REPORTID,@FIELDID,@FIELDNAME,@FIELDCHINESENAME,@DATATYPE,@LENGTH,@PRECISION,@DATASOURCEREFERENCE,@FIELDNAMEDISPLAYINDEX,@FORMULA,@OPTIONVALUES)";

							SqlStruct.ParamFields = new ParamField[] { 
								new ParamField("@ISTWODIMENSIONAL","ISTWODIMENSIONAL"),
								new ParamField("@DEFAULTVALUE","DEFAULTVALUE"),
								new ParamField("@ISSELECTED","ISSELECTED"),
								new ParamField("@REPORTID","REPORTID"),
								new ParamField("@FIELDID","FIELDID"),
								new ParamField("@FIELDNAME","FIELDNAME"),
								new ParamField("@FIELDCHINESENAME","FIELDCHINESENAME"),
								new ParamField("@DATATYPE","DATATYPE"),
								new ParamField("@LENGTH","LENGTH"),
								new ParamField("@PRECISION","PRECISION"),
								new ParamField("@DATASOURCEREFERENCE","DATASOURCEREFERENCE"),
								new ParamField("@FIELDNAMEDISPLAYINDEX","FIELDNAMEDISPLAYINDEX"),
								new ParamField("@FORMULA","FORMULA"),
								new ParamField("@OPTIONVALUES","OPTIONVALUES")};
							data.ExecuteNonQuery(SourceRow, SqlStruct);
							break;
						case DataRowState.Deleted:
							SqlStruct.SqlString = "DELETE FROM R_FIELDDESCRIPTIONTABLE WHERE REPORTID=@REPORTID AND FIELDID=@FIELDID";

							SqlStruct.ParamFields = new ParamField[] { 
								new ParamField("@REPORTID","REPORTID"),
								new ParamField("@FIELDID","FIELDID")};
							// A deleted row's current values cannot be read, so RejectChanges
							// first restores its original version; this lets @REPORTID and
							// @FIELDID bind the key the row had when it was loaded.
							SourceRow.RejectChanges();
							data.ExecuteNonQuery(SourceRow, SqlStruct);
							break;
						case DataRowState.Modified:
							// REPORTID and FIELDID are not in the SET list; they only pick the row
							// to change, so this path never alters the key of an existing field.
							SqlStruct.SqlString = "UPDATE R_FIELDDESCRIPTIONTABLE SET ISTWODIMENSIONAL=@ISTWODIMENSIONAL,DEFAULTVALUE=@DEFAULTVALUE,ISSELECTED=@ISSELECTED,FIELDNAME=@FIELDNAME,FIELDCHINESENAME=@FIELDCHINESENAME,DATATYPE=@DATATYPE,LENGTH=@LENGTH,PRECISION=@PRECISION,DATASOURCEREFERENCE=@DATASOURCEREFERENCE,FIELDNAMEDISPLAYINDEX=@FIELDNAMEDISPLAYINDEX,FORMULA=@FORMULA,OPTIONVALUES = @OPTIONVALUES WHERE REPORTID=@REPORTID AND FIELDID=@FIELDID";
							SqlStruct.ParamFields = new ParamField[] { 
								new ParamField("@ISTWODIMENSIONAL","ISTWODIMENSIONAL"),
								new ParamField("@DEFAULTVALUE","DEFAULTVALUE"),
								new ParamField("@ISSELECTED","ISSELECTED"),
								new ParamField("@REPORTID","REPORTID"),
								new ParamField("@FIELDID","FIELDID"),
								new ParamField("@FIELDNAME","FIELDNAME"),
								new ParamField("@FIELDCHINESENAME","FIELDCHINESENAME"),
								new ParamField("@DATATYPE","DATATYPE"),
								new ParamField("@LENGTH","LENGTH"),
								new ParamField("@PRECISION","PRECISION"),
								new ParamField("@DATASOURCEREFERENCE","DATASOURCEREFERENCE"),
								new ParamField("@FIELDNAMEDISPLAYINDEX","FIELDNAMEDISPLAYINDEX"),
								new ParamField("@FORMULA","FORMULA"),
								new ParamField("@OPTIONVALUES","OPTIONVALUES")};
							data.ExecuteNonQuery(SourceRow, SqlStruct);
							break;
					}
				}

			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Deletes by the REPORTID and FIELDID of each row in the table, whatever its RowState, and
		/// runs one statement per row.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct SqlStruct = new SqlStruct();
				SqlStruct.SqlString = "DELETE FROM R_FIELDDESCRIPTIONTABLE WHERE REPORTID=@REPORTID AND FIELDID=@FIELDID";

				SqlStruct.ParamFields = new ParamField[] { 
					new ParamField("@REPORTID","REPORTID"),
					new ParamField("@FIELDID","FIELDID")};
                // As in insertEntity, a DataSet without this table makes the lookup return null
                // and the loop throw.
                foreach (DataRow SourceRow in entityData.Tables["R_FIELDDESCRIPTIONTABLE"].Rows)
                {
                    data.ExecuteNonQuery(SourceRow, SqlStruct);
                }
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		#region 系统表增加的按主键查询本地建立的自动类

		/// <summary>
		/// Fills a new FieldDescriptionTableData under the table name R_FIELDDESCRIPTIONTABLE and
		/// returns it as a DataSet.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct SqlStruct = new SqlStruct();
				string Sql = "";
				QueryParameterCollection Parameters;
				EntityData.His.PatientCase.ReportCommon.FieldDescriptionTableData DS = new EntityData.His.PatientCase.ReportCommon.FieldDescriptionTableData();
				// The column list names thirteen columns explicitly, so the returned table holds
				// only those instead of every column of the table.
				Sql = "SELECT R_FIELDDESCRIPTIONTABLE.ISTWODIMENSIONAL,R_FIELDDESCRIPTIONTABLE.DEFAULTVALUE,R_FIELDDESCRIPTIONTABLE.ISSELECTED,R_FIELDDESCRIPTIONTABLE.REPORTID,R_FIELDDESCRIPTIONTABLE.FIELDID,R_FIELDDESCRIPTIONTABLE.FIELDNAME,R_FIELDDESCRIPTIONTABLE.FIELDCHINESENAME,R_FIELDDESCRIPTIONTABLE.DATATYPE,R_FIELDDESCRIPTIONTABLE.LENGTH,R_FIELDDESCRIPTIONTABLE.PRECISION,R_FIELDDESCRIPTIONTABLE.DATASOURCEREFERENCE,R_FIELDDESCRIPTIONTABLE.FIELDNAMEDISPLAYINDEX,R_FIELDDESCRIPTIONTABLE.FORMULA FROM R_FIELDDESCRIPTIONTABLE WHERE REPORTID=@REPORTID AND FIELDID=@FIELDID";

				Parameters = new QueryParameterCollection(2);

				Parameters.Add("@REPORTID", strKeyValue);
				Parameters.Add("@FIELDID", strKeyValue);
				this.data.ExecuteDataset(Sql, Parameters, DS, "R_FIELDDESCRIPTIONTABLE");
				return DS;
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// KeyValue must hold REPORTID at index 0 and FIELDID at index 1; a list with fewer than
		/// two items makes the indexer throw ArgumentOutOfRangeException, which is rethrown as
		/// LogonException.
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct SqlStruct = new SqlStruct();
				string Sql = "";
				QueryParameterCollection Parameters;
				EntityData.His.PatientCase.ReportCommon.FieldDescriptionTableData DS = new EntityData.His.PatientCase.ReportCommon.FieldDescriptionTableData();
				Sql = "SELECT R_FIELDDESCRIPTIONTABLE.ISTWODIMENSIONAL,R_FIELDDESCRIPTIONTABLE.DEFAULTVALUE,R_FIELDDESCRIPTIONTABLE.ISSELECTED,R_FIELDDESCRIPTIONTABLE.REPORTID,R_FIELDDESCRIPTIONTABLE.FIELDID,R_FIELDDESCRIPTIONTABLE.FIELDNAME,R_FIELDDESCRIPTIONTABLE.FIELDCHINESENAME,R_FIELDDESCRIPTIONTABLE.DATATYPE,R_FIELDDESCRIPTIONTABLE.LENGTH,R_FIELDDESCRIPTIONTABLE.PRECISION,R_FIELDDESCRIPTIONTABLE.DATASOURCEREFERENCE,R_FIELDDESCRIPTIONTABLE.FIELDNAMEDISPLAYINDEX,R_FIELDDESCRIPTIONTABLE.FORMULA FROM R_FIELDDESCRIPTIONTABLE WHERE REPORTID=@REPORTID AND FIELDID=@FIELDID";

				Parameters = new QueryParameterCollection(2);

				Parameters.Add("@REPORTID", KeyValue[0]);
				Parameters.Add("@FIELDID", KeyValue[1]);
				this.data.ExecuteDataset(Sql, Parameters, DS, "R_FIELDDESCRIPTIONTABLE");
				return DS;
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		#endregion

        /// <summary>
        /// Returns every column of all fields of one report, sorted by FIELDNAMEDISPLAYINDEX so the
        /// rows come back in display order; the SqlStruct only carries the SQL text to
        /// ExecuteDataset.
        /// </summary>
        public System.Data.DataSet FindR_FieldDescriptionTableFieldsByName(string REPORTID)
        {
            try
            {
                SqlStruct SqlStruct = new SqlStruct();
                QueryParameterCollection ParametersSearch;
                EntityData.His.PatientCase.ReportCommon.FieldDescriptionTableData DS = new EntityData.His.PatientCase.ReportCommon.FieldDescriptionTableData();
                SqlStruct.SqlString = "SELECT * FROM R_FIELDDESCRIPTIONTABLE WHERE REPORTID=@REPORTID ORDER BY FIELDNAMEDISPLAYINDEX";
                ParametersSearch = new QueryParameterCollection(1);
                ParametersSearch.Add("@REPORTID", REPORTID);
                data.ExecuteDataset(SqlStruct.SqlString, ParametersSearch, DS, "R_FIELDDESCRIPTIONTABLE");
                return DS;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取报表的字段信息
        /// </summary>
        /// <param name="reportid">报表ID</param>
        public System.Data.DataSet GetField_TableSchemaInfo(string reportid)
        {
            try
            {
                // Runs the same query and parameter as FindR_FieldDescriptionTableFieldsByName, so
                // both return a report's fields with all columns in display order.
                Sylatro.Data.SqlStruct sqlStr = new Sylatro.Data.SqlStruct();
                sqlStr.SqlString = "SELECT * FROM R_FIELDDESCRIPTIONTABLE WHERE REPORTID=@REPORTID ORDER BY FIELDNAMEDISPLAYINDEX";
                Sylatro.Data.QueryParameterCollection queryPara = new Sylatro.Data.QueryParameterCollection(1);
                queryPara.Add("@REPORTID", reportid);
                EntityData.His.PatientCase.ReportCommon.FieldDescriptionTableData DS = new EntityData.His.PatientCase.ReportCommon.FieldDescriptionTableData();
                data.ExecuteDataset(sqlStr.SqlString, queryPara, DS, "R_FIELDDESCRIPTIONTABLE");
                return DS;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
	}
}
