/*
 * Reads and writes rows of table I_UPLOADSUCCESSRECORDS, keyed by DATAILID, through the
 * IDataAccess passed to the constructor. insertEntity, updateEntity and deleteEntity each take a
 * DataSet holding a table of that name and run one parameterized statement per row. The
 * FindByPrimaryKey overloads fill a new UploadSeccessRecordsData with the matching row. Every
 * failure is rethrown as a LogonException that carries the original message and exception.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using EntityData.His.Medicare;
using Sylatro.ExceptionManagement;
using SystemFramework;
using SystemFramework.NewCommon;

namespace EntityDAO.His.Medicare
{
	/// <summary>
	/// Summary description for UploadSeccessRecordsDAO.
	/// </summary>
	public class UploadSeccessRecordsDAO : IEntityDAO
	{
		#region 属性和建构函数
		/// <summary>
		/// Every command and query goes through this field; only the constructor that takes an
		/// IDataAccess sets it.
		/// </summary>
		IDataAccess data;
		public UploadSeccessRecordsDAO()
		{}

		public UploadSeccessRecordsDAO(IDataAccess data)
		{
			this.data = data;
		}
		#endregion

		#region 对该实体自动生成单表操作
		/// <summary>
		/// Inserts every row of the I_UPLOADSUCCESSRECORDS table in entityData, whatever its
		/// RowState, with one command per row in table order. A failure stops the loop after the
		/// earlier rows have already been sent.
		/// </summary>
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct retSql = new SqlStruct();
				retSql.SqlString = "INSERT INTO I_UPLOADSUCCESSRECORDS (DATAILID,OPERATEDATE,TRANSNUMBER,REQUESTNUMBER,REMARK) values (@DATAILID,@OPERATEDATE,@TRANSNUMBER,@REQUESTNUMBER,@REMARK)";
				// Each ParamField pairs a placeholder in the statement with a column name spelled
				// the same way.
				ParamField[] ExecuteDataInsert_P = {
													   new ParamField("@DATAILID","DATAILID"),
													   new ParamField("@OPERATEDATE","OPERATEDATE"),
													   new ParamField("@TRANSNUMBER","TRANSNUMBER"),
													   new ParamField("@REQUESTNUMBER","REQUESTNUMBER"),
													   new ParamField("@REMARK","REMARK")
												   };
				retSql.ParamFields = ExecuteDataInsert_P;

				foreach(DataRow dr in entityData.Tables["I_UPLOADSUCCESSRECORDS"].Rows)
				{
					data.ExecuteNonQuery(dr,retSql);
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// Sends only pending changes: each changed row becomes an INSERT, DELETE or UPDATE
		/// according to its RowState.
		/// </summary>
		public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
				// One SqlStruct is reused for every row, so each branch resets both SqlString and
				// ParamFields before it executes.
				SqlStruct retSql = new SqlStruct();
				// GetChanges returns a copy that holds only added, deleted and modified rows, so
				// the RejectChanges call below does not alter entityData itself.
				foreach(DataRow row in entityData.GetChanges().Tables["I_UPLOADSUCCESSRECORDS"].Rows)
				{
					switch(row.RowState)
					{
						case DataRowState.Added:
							retSql.SqlString = "INSERT INTO I_UPLOADSUCCESSRECORDS (DATAILID,OPERATEDATE,TRANSNUMBER,REQUESTNUMBER,REMARK) values (@DATAILID,@OPERATEDATE,@TRANSNUMBER,@REQUESTNUMBER,@REMARK)";
							ParamField[] ExecuteDataInsert_P = {
							 new ParamField("@DATAILID","DATAILID"),
							 new ParamField("@OPERATEDATE","OPERATEDATE"),
							 new ParamField("@TRANSNUMBER","TRANSNUMBER"),
							 new ParamField("@REQUESTNUMBER","REQUESTNUMBER"),
							 new ParamField("@REMARK","REMARK")
														   };
							retSql.ParamFields = ExecuteDataInsert_P;
							data.ExecuteNonQuery(row,retSql);
							break;
						case DataRowState.Deleted:
							retSql.SqlString = "DELETE I_UPLOADSUCCESSRECORDS WHERE DATAILID=@DATAILID";
							ParamField[] ExecuteDataDelete_P = {new ParamField("@DATAILID","DATAILID")};
							retSql.ParamFields = ExecuteDataDelete_P;
							// A deleted row's current values cannot be read, so its changes are
							// rejected first to restore the original DATAILID that the DELETE
							// binds.
							row.RejectChanges();
							data.ExecuteNonQuery(row,retSql);
							break;
						case DataRowState.Modified:
							retSql.SqlString = "UPDATE I_UPLOADSUCCESSRECORDS SET OPERATEDATE=@OPERATEDATE,TRANSNUMBER=@TRANSNUMBER,REQUESTNUMBER = @REQUESTNUMBER,REMARK=@REMARK WHERE DATAILID=@DATAILID";
							ParamField[] ExecuteDataUpdate_P = {
								new ParamField("@DATAILID","DATAILID"),
								new ParamField("@OPERATEDATE","OPERATEDATE"),
								new ParamField("@TRANSNUMBER","TRANSNUMBER"),
								new ParamField("@REQUESTNUMBER","REQUESTNUMBER"),
								new ParamField("@REMARK","REMARK")
															   };
							retSql.ParamFields = ExecuteDataUpdate_P;
							data.ExecuteNonQuery(row,retSql);
							break;
						// Rows that are Unchanged or Detached send nothing.
						default:
							break;
					}
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// Deletes by DATAILID for every row in the table, whatever its RowState; a key with no
		/// matching record affects zero rows.
		/// </summary>
		public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct retSql = new SqlStruct();
				retSql.SqlString = "DELETE I_UPLOADSUCCESSRECORDS WHERE DATAILID=@DATAILID";
				ParamField[] ExecuteDataDelete_P = {new ParamField("@DATAILID","DATAILID")};
				retSql.ParamFields = ExecuteDataDelete_P;
				foreach(DataRow row in entityData.Tables["I_UPLOADSUCCESSRECORDS"].Rows)
				{
					data.ExecuteNonQuery(row,retSql);
				}
			}
			catch(Exception ee)
			{
				throw new LogonException(ee.Message,ee);
			}
		}

		/// <summary>
		/// Returns a new UploadSeccessRecordsData whose I_UPLOADSUCCESSRECORDS table holds the rows
		/// whose DATAILID equals strKeyValue.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct retSql = new SqlStruct();
				string strSql="";
			    QueryParameterCollection myParams;
				UploadSeccessRecordsData entityData = new UploadSeccessRecordsData();
				strSql = "SELECT * from I_UPLOADSUCCESSRECORDS WHERE DATAILID=@DATAILID";	
				myParams = new QueryParameterCollection(1);
				myParams.Add("@DATAILID",strKeyValue);
				data.ExecuteDataset(strSql,myParams,entityData,"I_UPLOADSUCCESSRECORDS");
				return entityData;
			}
			catch(Exception ee)
			{
				throw new LogonException(ee.Message,ee);
			}
		}

		/// <summary>
		/// Same lookup, but only KeyValue[0] is used as the key; an empty list throws, and that
		/// surfaces as a LogonException.
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct retSql = new SqlStruct();
				string strSql="";
			    QueryParameterCollection myParams;
				UploadSeccessRecordsData entityData = new UploadSeccessRecordsData();
				strSql = "SELECT * from I_UPLOADSUCCESSRECORDS WHERE DATAILID=@DATAILID";	
				myParams = new QueryParameterCollection(1);
				myParams.Add("@DATAILID",KeyValue[0]);
				data.ExecuteDataset(strSql,myParams,entityData,"I_UPLOADSUCCESSRECORDS");
				return entityData;
			}
			catch(Exception ee)
			{
				throw new LogonException(ee.Message,ee);
			}
		}
		#endregion
	}
}
