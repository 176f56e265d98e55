/*
 * Moves rows of the YB_YP_INFO table between DataSets and the database through the IDataAccess
 * object given to the constructor, which every method shares. Write methods take a DataSet holding
 * a table named YB_YP_INFO and run one parameterized statement per row: the insert and delete
 * methods act on every row, while updateEntity picks INSERT, DELETE or UPDATE from each pending
 * row's RowState. Rows are keyed by YPBM together with MEDICARETYPE, so one YPBM can appear once
 * per medicare type. Read methods fill a new DataSet, filtered by YPBM, by medicare type or by
 * both. Each method rethrows any failure as a new exception that keeps the message and carries the
 * original as its inner exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
namespace EntityDAO.His.Medicare
{
	/// <summary>
	/// 醫保藥品資訊(YB_YP_INFO)資料存取。
	/// </summary>
	public class YBYPInfoDAO : IEntityDAO
	{
		//DataAccess實體變數
		private IDataAccess data = null;

		//建構函式
		public YBYPInfoDAO(){ }

		//建構函式
		public YBYPInfoDAO(IDataAccess data)
		{
			// Every method uses this field, so construct with this overload; the parameterless one
			// leaves it null and any later call fails inside its try block.
			this.data = data;
		}

		//新增YB_YP_INFO
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				// Built once and reused for every row; only the row given to ExecuteNonQuery
				// changes between executions.
				sqlStruct.SqlString = "INSERT INTO YB_YP_INFO (GG,JX,PRE0,PRE1,PRE2,PRE3,PRE4,PRE5,PRE6,PRE7,PRE8,PRE9,PRICE,PYZJM,REMARK,SFLB," +
				    "UNIT,WBZJM,YPBM,YPDJ,YPMC,MEDICARETYPE,PRE10,PRE11,PRE12,PRE13,PRE14,PRE15) values (@GG,@JX,@PRE0,@PRE1,@PRE2,@PRE3," +
				    "@PRE4,@PRE5,@PRE6,@PRE7,@PRE8,@PRE9,@PRICE,@PYZJM,@REMARK,@SFLB,@UNIT,@WBZJM,@YPBM,@YPDJ,@YPMC," +
				    "@MEDICARETYPE,@PRE10,@PRE11,@PRE12,@PRE13,@PRE14,@PRE15)";
				// Each ParamField pairs a placeholder with the column of the same name, and the 28
				// entries match the 28 listed columns, so adding a column means changing the
				// column list, the values list and this array together.
				ParamField[] fieldCln = new ParamField[28];
				fieldCln[0] = new ParamField("@GG","GG");
				fieldCln[1] = new ParamField("@JX","JX");
				fieldCln[2] = new ParamField("@PRE0","PRE0");
				fieldCln[3] = new ParamField("@PRE1","PRE1");
				fieldCln[4] = new ParamField("@PRE2","PRE2");
				fieldCln[5] = new ParamField("@PRE3","PRE3");
				fieldCln[6] = new ParamField("@PRE4","PRE4");
				fieldCln[7] = new ParamField("@PRE5","PRE5");
				fieldCln[8] = new ParamField("@PRE6","PRE6");
				fieldCln[9] = new ParamField("@PRE7","PRE7");
				fieldCln[10] = new ParamField("@PRE8","PRE8");
				fieldCln[11] = new ParamField("@PRE9","PRE9");
				fieldCln[12] = new ParamField("@PRICE","PRICE");
				fieldCln[13] = new ParamField("@PYZJM","PYZJM");
				fieldCln[14] = new ParamField("@REMARK","REMARK");
				fieldCln[15] = new ParamField("@SFLB","SFLB");
				fieldCln[16] = new ParamField("@UNIT","UNIT");
				fieldCln[17] = new ParamField("@WBZJM","WBZJM");
				fieldCln[18] = new ParamField("@YPBM","YPBM");
				fieldCln[19] = new ParamField("@YPDJ","YPDJ");
				fieldCln[20] = new ParamField("@YPMC","YPMC");
				fieldCln[21] = new ParamField("@MEDICARETYPE","MEDICARETYPE");
				fieldCln[22] = new ParamField("@PRE10","PRE10");
				fieldCln[23] = new ParamField("@PRE11","PRE11");
				fieldCln[24] = new ParamField("@PRE12","PRE12");
				fieldCln[25] = new ParamField("@PRE13","PRE13");
				fieldCln[26] = new ParamField("@PRE14","PRE14");
				fieldCln[27] = new ParamField("@PRE15","PRE15");
				sqlStruct.ParamFields = fieldCln;
				
				// Every row is inserted whatever its RowState, and the table must be named exactly
				// YB_YP_INFO or the lookup yields no table and the loop throws.
				foreach (DataRow dr in entityData.Tables["YB_YP_INFO"].Rows)
					data.ExecuteNonQuery(dr,sqlStruct);

				
			}
			catch(Exception ex)
			{
				// Unlike the other methods, this one rethrows as a plain Exception.
				throw new Exception(ex.Message,ex);
			}
		}

		//修改YB_YP_INFO
		public void updateEntity(DataSet entityData)
		{
			try
			{
				// One SqlStruct serves all rows; each case below replaces both SqlString and
				// ParamFields before executing, so a row never runs with the previous case's
				// parameters.
				SqlStruct sqlStruct = new SqlStruct();
		
				// Only pending changes are written; an unchanged DataSet writes nothing.
				if (entityData.GetChanges() == null) return;
				// GetChanges returns a copy holding only Added, Deleted and Modified rows, so
				// Unchanged rows are never sent and the caller's DataSet is not altered here.
				foreach(DataRow dr in entityData.GetChanges().Tables["YB_YP_INFO"].Rows)
				{
					// A row in any state without a case here is skipped silently.
					switch (dr.RowState)
					{
						case DataRowState.Added:
							// Same statement and parameters as insertEntity.
							sqlStruct.SqlString = "INSERT INTO YB_YP_INFO (GG,JX,PRE0,PRE1,PRE2,PRE3,PRE4,PRE5,PRE6,PRE7,PRE8,PRE9,PRICE,PYZJM,REMARK,SFLB," +
								"UNIT,WBZJM,YPBM,YPDJ,YPMC,MEDICARETYPE,PRE10,PRE11,PRE12,PRE13,PRE14,PRE15) values (@GG,@JX,@PRE0,@PRE1,@PRE2,@PRE3," +
								"@PRE4,@PRE5,@PRE6,@PRE7,@PRE8,@PRE9,@PRICE,@PYZJM,@REMARK,@SFLB,@UNIT,@WBZJM,@YPBM,@YPDJ,@YPMC," +
								"@MEDICARETYPE,@PRE10,@PRE11,@PRE12,@PRE13,@PRE14,@PRE15)";
							ParamField[] fieldAdd = new ParamField[28];
							fieldAdd[0] = new ParamField("@GG","GG");
							fieldAdd[1] = new ParamField("@JX","JX");
							fieldAdd[2] = new ParamField("@PRE0","PRE0");
							fieldAdd[3] = new ParamField("@PRE1","PRE1");
							fieldAdd[4] = new ParamField("@PRE2","PRE2");
							fieldAdd[5] = new ParamField("@PRE3","PRE3");
							fieldAdd[6] = new ParamField("@PRE4","PRE4");
							fieldAdd[7] = new ParamField("@PRE5","PRE5");
							fieldAdd[8] = new ParamField("@PRE6","PRE6");
							fieldAdd[9] = new ParamField("@PRE7","PRE7");
							fieldAdd[10] = new ParamField("@PRE8","PRE8");
							fieldAdd[11] = new ParamField("@PRE9","PRE9");
							fieldAdd[12] = new ParamField("@PRICE","PRICE");
							fieldAdd[13] = new ParamField("@PYZJM","PYZJM");
							fieldAdd[14] = new ParamField("@REMARK","REMARK");
							fieldAdd[15] = new ParamField("@SFLB","SFLB");
							fieldAdd[16] = new ParamField("@UNIT","UNIT");
							fieldAdd[17] = new ParamField("@WBZJM","WBZJM");
							fieldAdd[18] = new ParamField("@YPBM","YPBM");
							fieldAdd[19] = new ParamField("@YPDJ","YPDJ");
							fieldAdd[20] = new ParamField("@YPMC","YPMC");
							fieldAdd[21] = new ParamField("@MEDICARETYPE","MEDICARETYPE");
							fieldAdd[22] = new ParamField("@PRE10","PRE10");
							fieldAdd[23] = new ParamField("@PRE11","PRE11");
							fieldAdd[24] = new ParamField("@PRE12","PRE12");
							fieldAdd[25] = new ParamField("@PRE13","PRE13");
							fieldAdd[26] = new ParamField("@PRE14","PRE14");
							fieldAdd[27] = new ParamField("@PRE15","PRE15");
							sqlStruct.ParamFields = fieldAdd;
							
							data.ExecuteNonQuery(dr,sqlStruct);

							break;

						case DataRowState.Deleted:
							// Deletes by the YPBM plus MEDICARETYPE pair, so only that type's
							// entry for the code is removed.
							sqlStruct.SqlString = "DELETE YB_YP_INFO WHERE YPBM=@YPBM AND MEDICARETYPE=@MEDICARETYPE";
							ParamField[] fieldDelete = new ParamField[2];
							fieldDelete[0] = new ParamField("@YPBM","YPBM");
							fieldDelete[1] = new ParamField("@MEDICARETYPE","MEDICARETYPE");
							sqlStruct.ParamFields = fieldDelete;
							// Current values of a Deleted row cannot be read, so the row is
							// restored to its original values before its key is bound; this acts
							// on the GetChanges copy, not on the caller's row.
							dr.RejectChanges();
							data.ExecuteNonQuery(dr,sqlStruct);
							break;

						case DataRowState.Modified:
							// YPBM and MEDICARETYPE appear only in the WHERE clause, so this
							// statement never changes a row's key; moving a row to another key
							// takes a delete and an add.
							sqlStruct.SqlString = "UPDATE YB_YP_INFO SET GG=@GG,JX=@JX,PRE0=@PRE0,PRE1=@PRE1,PRE2=@PRE2,PRE3=@PRE3,PRE4=@PRE4,PRE5=@PRE5,PRE6=@PRE6," +
								"PRE7=@PRE7,PRE8=@PRE8,PRE9=@PRE9,PRICE=@PRICE,PYZJM=@PYZJM,REMARK=@REMARK,SFLB=@SFLB,UNIT=@UNIT,WBZJM=@WBZJM,YPDJ=@YPDJ,YPMC=@YPMC,PRE10=@PRE10,"+
								"PRE11=@PRE11,PRE12=@PRE12,PRE13=@PRE13,PRE14=@PRE14,PRE15=@PRE15 WHERE YPBM=@YPBM AND MEDICARETYPE = @MEDICARETYPE";
							// Same 28 columns as the insert, in a different order; YPBM and
							// MEDICARETYPE fill the WHERE placeholders.
							ParamField[] fieldModify = new ParamField[28];
							fieldModify[0] = new ParamField("@GG","GG");
							fieldModify[1] = new ParamField("@JX","JX");
							fieldModify[2] = new ParamField("@PRE0","PRE0");
							fieldModify[3] = new ParamField("@PRE1","PRE1");
							fieldModify[4] = new ParamField("@PRE2","PRE2");
							fieldModify[5] = new ParamField("@PRE3","PRE3");
							fieldModify[6] = new ParamField("@PRE4","PRE4");
							fieldModify[7] = new ParamField("@PRE5","PRE5");
							fieldModify[8] = new ParamField("@PRE6","PRE6");
							fieldModify[9] = new ParamField("@PRE7","PRE7");
							fieldModify[10] = new ParamField("@PRE8","PRE8");
							fieldModify[11] = new ParamField("@PRE9","PRE9");
							fieldModify[12] = new ParamField("@PRICE","PRICE");
							fieldModify[13] = new ParamField("@PYZJM","PYZJM");
							fieldModify[14] = new ParamField("@REMARK","REMARK");
							fieldModify[15] = new ParamField("@SFLB","SFLB");
							fieldModify[16] = new ParamField("@UNIT","UNIT");
							fieldModify[17] = new ParamField("@WBZJM","WBZJM");
							fieldModify[18] = new ParamField("@YPDJ","YPDJ");
							fieldModify[19] = new ParamField("@YPMC","YPMC");
							fieldModify[20] = new ParamField("@YPBM","YPBM");
							fieldModify[21] = new ParamField("@MEDICARETYPE","MEDICARETYPE");
							fieldModify[22] = new ParamField("@PRE10","PRE10");
							fieldModify[23] = new ParamField("@PRE11","PRE11");
							fieldModify[24] = new ParamField("@PRE12","PRE12");
							fieldModify[25] = new ParamField("@PRE13","PRE13");
							fieldModify[26] = new ParamField("@PRE14","PRE14");
							fieldModify[27] = new ParamField("@PRE15","PRE15");
							sqlStruct.ParamFields = fieldModify;
							
							data.ExecuteNonQuery(dr,sqlStruct);    

							break;
					}
				}
			}
			catch(Exception ex)
			{
				// Failures are rethrown as LogonException, keeping the message and the original as
				// inner exception.
				throw new LogonException(ex.Message,ex);
			}
		}

		//刪除YB_YP_INFO
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				
				// Every row in the table is deleted by its key pair, whatever its RowState.
				sqlStruct.SqlString = "DELETE YB_YP_INFO WHERE YPBM=@YPBM AND MEDICARETYPE=@MEDICARETYPE";
				ParamField[] fieldCln = new ParamField[2];
				fieldCln[0] = new ParamField("@YPBM","YPBM");
				fieldCln[1] = new ParamField("@MEDICARETYPE","MEDICARETYPE");
				sqlStruct.ParamFields = fieldCln;

				foreach (DataRow dr in entityData.Tables["YB_YP_INFO"].Rows)
					data.ExecuteNonQuery(dr,sqlStruct);   
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		//查詢YB_YP_INFO_BY_KEY
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
            try
			{
				SqlStruct sqlStruct = new SqlStruct();
				
				string	sqlcmd =	"";
				QueryParameterCollection inParams;
                
				// The typed YBYPInfoData DataSet is filled under the table name YB_YP_INFO, the
				// same name the write methods read.
				EntityData.His.Medicare.YBYPInfoData dst = new EntityData.His.Medicare.YBYPInfoData();
				// MEDICARETYPE is selected too, as updateEntity and deleteEntity key on it.
				sqlcmd="SELECT YB_YP_INFO.GG,YB_YP_INFO.JX,YB_YP_INFO.PRE0,YB_YP_INFO.PRE1,YB_YP_INFO.PRE2,YB_YP_INFO.PRE3,YB_YP_INFO.PRE4,"+
					"YB_YP_INFO.PRE5,YB_YP_INFO.PRE6,YB_YP_INFO.PRE7,YB_YP_INFO.PRE8,YB_YP_INFO.PRE9,YB_YP_INFO.PRICE,YB_YP_INFO.PYZJM,"+
					"YB_YP_INFO.REMARK,YB_YP_INFO.SFLB,YB_YP_INFO.UNIT,YB_YP_INFO.WBZJM,YB_YP_INFO.YPBM,YB_YP_INFO.YPDJ,YB_YP_INFO.YPMC,MEDICARETYPE,PRE10,PRE11,PRE12,PRE13,PRE14,PRE15 " +
					"from YB_YP_INFO WHERE YPBM=@YPBM";

				// Only YPBM is bound, not MEDICARETYPE, so the result can hold one row for each
				// medicare type that uses this code.
				inParams = new QueryParameterCollection(1);
				inParams.Add("@YPBM",strKeyValue);
                data.ExecuteDataset(sqlcmd, inParams, (DataSet) dst, "YB_YP_INFO");

				return dst;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		//查詢YB_YP_INFO_BY_KEY
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				
				string	sqlcmd =	"";
				QueryParameterCollection inParams;
                
				EntityData.His.Medicare.YBYPInfoData dst = new EntityData.His.Medicare.YBYPInfoData();
				sqlcmd = "SELECT YB_YP_INFO.GG,YB_YP_INFO.JX,YB_YP_INFO.PRE0,YB_YP_INFO.PRE1,YB_YP_INFO.PRE2,YB_YP_INFO.PRE3,YB_YP_INFO.PRE4,YB_YP_INFO.PRE5,YB_YP_INFO.PRE6,YB_YP_INFO.PRE7,YB_YP_INFO.PRE8,YB_YP_INFO.PRE9,YB_YP_INFO.PRICE,YB_YP_INFO.PYZJM,YB_YP_INFO.REMARK,YB_YP_INFO.SFLB,YB_YP_INFO.UNIT,YB_YP_INFO.WBZJM,YB_YP_INFO.YPBM,YB_YP_INFO.YPDJ,YB_YP_INFO.YPMC,MEDICARETYPE,PRE10,PRE11,PRE12,PRE13,PRE14,PRE15" +
					" from YB_YP_INFO WHERE YPBM=@YPBM";
				inParams = new QueryParameterCollection(1);
                // Only the first list element is used; an empty list throws
                // ArgumentOutOfRangeException, which is rethrown as LogonException.
                inParams.Add("@YPBM",KeyValue[0]);

                data.ExecuteDataset(sqlcmd,inParams,(DataSet) dst,"YB_YP_INFO");
                return dst;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		//刪除全部YB_YP_INFO
		public void deleteEntity()
		{
			try
			{
				// No WHERE clause, so rows of every medicare type are removed.
				string sqlCmd = "DELETE FROM　YB_YP_INFO ";
				data.ExecuteNonQuery(sqlCmd);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		//查詢全部YB_YP_INFO
		public DataSet FindAll()
		{
			try
			{
				// Fills an untyped DataSet, so the result table gets whatever name ExecuteDataset
				// assigns rather than YB_YP_INFO.
				string sqlCmd = "SELECT YB_YP_INFO.* FROM YB_YP_INFO ";

				DataSet dst = new DataSet();
				data.ExecuteDataset(sqlCmd,dst);

				return dst;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
		//依醫保類別刪除YB_YP_INFO
		public void deleteEntity(int medicareType)
		{
			try
			{
				// medicareType is an int, so only digits enter the text; for example 2 gives "...
				// WHERE MEDICARETYPE=2".
				string sqlCmd = "DELETE FROM　YB_YP_INFO WHERE MEDICARETYPE=" + medicareType;
				data.ExecuteNonQuery(sqlCmd);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
		//依醫保類別查詢YB_YP_INFO
		public DataSet FindAll(int medicareType)
		{
			try
			{
				// Same digit-only filter as the delete by type, returning all columns of the
				// matching rows.
				string sqlCmd = "SELECT YB_YP_INFO.* FROM YB_YP_INFO "+" WHERE MEDICARETYPE=" + medicareType;

                DataSet dst = new DataSet();
				data.ExecuteDataset(sqlCmd,dst);

                return dst;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		//根據醫保醫院代碼查詢藥品資訊
		public DataSet GetYBYPInfoByYBBM(int medicareType,string YBBM)
		{
			try
			{
				// The type is written into the text while YPBM is bound as a parameter, so the
				// result is at most the rows for that one code under that one type.
				string sqlCmd = "SELECT YB_YP_INFO.* FROM YB_YP_INFO "+" WHERE MEDICARETYPE=" + medicareType+" AND YPBM = @YPBM";
				QueryParameterCollection inParams = new QueryParameterCollection(1);
				// A null code is sent as an empty string.
				inParams.Add("@YPBM",YBBM == null ? "" : YBBM);
				
				DataSet dst = new DataSet();
				// The result table is named "Table", not YB_YP_INFO, so callers must look it up by
				// that name.
				data.ExecuteDataset(sqlCmd,inParams,dst,"Table");
				
				return dst;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}	
		}
	}
	
}
