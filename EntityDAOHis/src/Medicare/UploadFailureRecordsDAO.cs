/*
 * Reads and writes I_UPLOADFAILURERECORDS rows, each keyed by a DETAILID text, through the
 * IDataAccess given to the constructor. It also finds the H_INHOSCHARGE_DETAIL and
 * H_INHOSLEECHDOM_RECORD rows whose built key matches a stored DETAILID. Write methods run one
 * parameterized statement per row of the passed DataSet's I_UPLOADFAILURERECORDS table. Each
 * ParamField binds a parameter from the row column of the same name. Lookups fill a new DataSet
 * and return it, and every method rethrows any exception as LogonException with the original
 * message and inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.Medicare;

namespace EntityDAO.His.Medicare
{
	/// <summary>
	/// 医保上传失败
	/// </summary>
	public class UploadFailureRecordsDAO:IEntityDAO
	{
		/// <summary>
		/// Set only by the second constructor; with the parameterless one it stays null, so every
		/// method fails on its first database call and surfaces a LogonException.
		/// </summary>
		private IDataAccess data;
		
		public UploadFailureRecordsDAO()
		{}

		public UploadFailureRecordsDAO(IDataAccess data)
		{
			this.data = data;
		}
		// 添加医保上传失败
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();

				sqlStruct.SqlString = "INSERT INTO I_UPLOADFAILURERECORDS (DETAILID,OPERATEDATE) values (@DETAILID,@OPERATEDATE)";
				sqlStruct.ParamFields = new ParamField[] {
					new ParamField("@DETAILID","DETAILID"),
					new ParamField("@OPERATEDATE","OPERATEDATE")
				};
				// Rows are inserted one statement at a time in table order; a failure stops the
				// loop, and rows already sent are not undone here.
				foreach(DataRow row in entityData.Tables["I_UPLOADFAILURERECORDS"].Rows)
				{
					data.ExecuteNonQuery(row, sqlStruct);
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}
		// 改变医保上传失败
		public void updateEntity(DataSet entityData)
		{
			try
			{
				// One SqlStruct is reused for every row; each case sets both the SQL and its
				// parameter map before executing, so nothing carries over from the previous row.
				SqlStruct sqlStruct = new SqlStruct();
				// GetChanges copies only Added, Deleted and Modified rows, so the switch sees
				// every row it yields. With no pending changes it returns null and the table
				// lookup throws, so call this only when the DataSet holds changes.
				foreach(DataRow row in 
					entityData.GetChanges().Tables["I_UPLOADFAILURERECORDS"].Rows)
				{
					switch(row.RowState)
					{
						case DataRowState.Added:	// 新建
							sqlStruct.SqlString = "INSERT INTO I_UPLOADFAILURERECORDS (DETAILID,OPERATEDATE) values (@DETAILID,@OPERATEDATE)";
							sqlStruct.ParamFields = new ParamField[] {
																		 new ParamField("@DETAILID","DETAILID"),
																		 new ParamField("@OPERATEDATE","OPERATEDATE")
							};
							data.ExecuteNonQuery(row,sqlStruct);
							break;
						case DataRowState.Deleted:	// 删除
							sqlStruct.SqlString = "DELETE I_UPLOADFAILURERECORDS WHERE DETAILID=@DETAILID";
							sqlStruct.ParamFields = new ParamField[] {
																		 new ParamField("@DETAILID","DETAILID")
							};
							// A Deleted row's current values cannot be read, so this row in the
							// change copy is restored to its original values to bind @DETAILID;
							// the caller's DataSet is not touched.
							row.RejectChanges();
							data.ExecuteNonQuery(row,sqlStruct);
							break;
						case DataRowState.Modified:	// 更改
							// Only OPERATEDATE is written; DETAILID is bound from the row's
							// current value, so a row whose DETAILID was edited is matched by the
							// new value.
							sqlStruct.SqlString = "UPDATE I_UPLOADFAILURERECORDS SET OPERATEDATE=@OPERATEDATE WHERE DETAILID=@DETAILID";
							sqlStruct.ParamFields = new ParamField[] {
																		 new ParamField("@OPERATEDATE","OPERATEDATE"),
																		 new ParamField("@DETAILID","DETAILID")
							};
							data.ExecuteNonQuery(row,sqlStruct);
							break;
					}
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		// 删除医保上传失败
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();

				sqlStruct.SqlString = "DELETE I_UPLOADFAILURERECORDS WHERE DETAILID=@DETAILID";
				sqlStruct.ParamFields = new ParamField[] {
					new ParamField("@DETAILID","DETAILID")
				};

				// Every row in the table is deleted by its DETAILID, whatever its RowState.
				foreach(DataRow row in entityData.Tables["I_UPLOADFAILURERECORDS"].Rows)
				{
					data.ExecuteNonQuery(row, sqlStruct);
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}
		
		// 根据主键查询出相应的医保上传失败
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSql = "";
				QueryParameterCollection parameters;
				UploadFailureRecordsData entityData = new UploadFailureRecordsData();
				
				// Fills the typed UploadFailureRecordsData; the table has zero rows when the key
				// is absent.
				strSql = "SELECT I_UPLOADFAILURERECORDS.DETAILID,I_UPLOADFAILURERECORDS.OPERATEDATE from I_UPLOADFAILURERECORDS WHERE DETAILID=@DETAILID";
				parameters = new QueryParameterCollection(1);
				parameters.Add("@DETAILID",strKeyValue);
				data.ExecuteDataset(strSql,parameters,entityData,"I_UPLOADFAILURERECORDS");
				return entityData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		// 根据主键查询出相应的医保上传失败
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSql = "";
				QueryParameterCollection parameters;
				UploadFailureRecordsData entityData = new UploadFailureRecordsData();
				strSql = "SELECT I_UPLOADFAILURERECORDS.DETAILID,I_UPLOADFAILURERECORDS.OPERATEDATE from I_UPLOADFAILURERECORDS WHERE DETAILID=@DETAILID";
				parameters = new QueryParameterCollection(1);
				// Only the first element is used; an empty list throws, and that surfaces as
				// LogonException.
				parameters.Add("@DETAILID",KeyValue[0]);
				data.ExecuteDataset(strSql,parameters,entityData,"I_UPLOADFAILURERECORDS");
				return entityData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}
		// 查询上传失败的费用及用药明细
		public DataSet FindUploadFailureDetail(string inHosID,int currentInHosMark,int medicareType)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSql = "";
				QueryParameterCollection parameters;
				// Plain DataSet that ends up holding two tables, one per detail query below,
				// rather than an UploadFailureRecordsData.
				DataSet entityData = new DataSet();
				parameters = new QueryParameterCollection(2);
				// All three parameters go into one collection that both query shapes read from.
				parameters.Add(":INHOSID",inHosID);
				parameters.Add(":CURRENTINHOSMARK",currentInHosMark);
				parameters.Add(":MEDICARETYPE",medicareType);
				// An empty inHosID searches every stay whose I_BALANCE_INFO row has the given
				// medicareType. Otherwise the stay is fixed by inHosID and currentInHosMark, and
				// medicareType goes unused. A null inHosID is not equal to string.Empty and takes
				// the second branch.
				if(inHosID==string.Empty)
				{
					// Each detail row's key is its trimmed INHOSID, CURRENTINHOSMARK,
					// DETAILACCOUNTID and CANCELMARK joined by '|'. For example, INHOSID 'A1 ',
					// mark 2, account '5' and cancel mark 0 give 'A1|2|5|0', which must equal
					// DETAILID exactly.
					strSql = " SELECT H_INHOSCHARGE_DETAIL.*"+
						" FROM H_INHOSCHARGE_DETAIL,I_UPLOADFAILURERECORDS,I_BALANCE_INFO"+
						" WHERE I_BALANCE_INFO.MEDICARETYPE=:MEDICARETYPE"+
						" AND LTRIM(RTRIM(H_INHOSCHARGE_DETAIL.INHOSID)) || '|' ||"+
						" LTRIM(RTRIM(CHAR(H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK))) || '|' ||"+
						" LTRIM(RTRIM(DETAILACCOUNTID)) || '|' ||"+
						" LTRIM(RTRIM(CHAR(CANCELMARK))) = I_UPLOADFAILURERECORDS.DETAILID"+
						" AND I_BALANCE_INFO.INHOSID = H_INHOSCHARGE_DETAIL.INHOSID"+
						" AND I_BALANCE_INFO.CURRENTINHOSMARK = H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK";
				}
				else
				{
					strSql = " SELECT H_INHOSCHARGE_DETAIL.*"+
						" FROM H_INHOSCHARGE_DETAIL,I_UPLOADFAILURERECORDS"+
						" WHERE LTRIM(RTRIM(INHOSID)) || '|' ||"+
						" LTRIM(RTRIM(CHAR(CURRENTINHOSMARK))) || '|' ||"+
						" LTRIM(RTRIM(DETAILACCOUNTID)) || '|' ||"+
						" LTRIM(RTRIM(CHAR(CANCELMARK)))= I_UPLOADFAILURERECORDS.DETAILID"+
						" AND INHOSID = :INHOSID"+
						" AND CURRENTINHOSMARK = :CURRENTINHOSMARK";
				}
				// Fills a table named H_INHOSCHARGE_DETAIL; the second query adds
				// H_INHOSLEECHDOM_RECORD beside it, so callers read both from the one DataSet.
				data.ExecuteDataset(strSql,parameters,entityData,"H_INHOSCHARGE_DETAIL");
				if(inHosID==string.Empty)
				{
					// Same matching for the second table, with five parts: LEECHDOMNO and
					// LEECHDOMSTATE follow DETAILACCOUNTID, so account '5', number '7' and state 1
					// give 'A1|2|5|7|1'.
					strSql = " SELECT H_INHOSLEECHDOM_RECORD.*"+
						" FROM H_INHOSLEECHDOM_RECORD,I_UPLOADFAILURERECORDS,I_BALANCE_INFO"+
						" WHERE I_BALANCE_INFO.MEDICARETYPE=:MEDICARETYPE"+
						" AND LTRIM(RTRIM(H_INHOSLEECHDOM_RECORD.INHOSID)) || '|' ||"+
						" LTRIM(RTRIM(CHAR(H_INHOSLEECHDOM_RECORD.CURRENTINHOSMARK))) || '|' ||"+
						" LTRIM(RTRIM(DETAILACCOUNTID)) || '|' ||"+
						" LTRIM(RTRIM(LEECHDOMNO)) || '|' ||"+
						" LTRIM(RTRIM(CHAR(LEECHDOMSTATE))) = I_UPLOADFAILURERECORDS.DETAILID"+
						" AND I_BALANCE_INFO.INHOSID = H_INHOSLEECHDOM_RECORD.INHOSID"+
						" AND I_BALANCE_INFO.CURRENTINHOSMARK = H_INHOSLEECHDOM_RECORD.CURRENTINHOSMARK";
				}
				else
				{
					strSql = " SELECT H_INHOSLEECHDOM_RECORD.*"+
						" FROM H_INHOSLEECHDOM_RECORD,I_UPLOADFAILURERECORDS"+
						" WHERE LTRIM(RTRIM(INHOSID)) || '|' ||"+
						" LTRIM(RTRIM(CHAR(CURRENTINHOSMARK))) || '|' ||"+
						" LTRIM(RTRIM(DETAILACCOUNTID)) || '|' ||"+
						" LTRIM(RTRIM(LEECHDOMNO)) || '|' ||"+
						" LTRIM(RTRIM(CHAR(LEECHDOMSTATE)))" +
						" = I_UPLOADFAILURERECORDS.DETAILID"+
						" AND INHOSID = :INHOSID"+
						" AND CURRENTINHOSMARK = :CURRENTINHOSMARK";
				}
				data.ExecuteDataset(strSql,parameters,entityData,"H_INHOSLEECHDOM_RECORD");
			
				return entityData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}
	}
}
