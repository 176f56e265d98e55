/*
 * Maps the YB_BZ_INFO table, keyed by JBBM together with MEDICARETYPE, to and from ADO.NET
 * DataSets through the IDataAccess held in the data field. Writes pair each SQL parameter name
 * with a column name in a SqlStruct, then pass that with each DataRow to data.ExecuteNonQuery.
 * Queries fill either a YBBZInfoData or a plain DataSet. Every public method catches any exception
 * and rethrows it as a LogonException carrying the same message and the original as its inner
 * exception. The instance must be built with the IDataAccess constructor before any method is
 * called.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.Medicare;
using Sylatro.LoggingService;

namespace EntityDAO.His.Medicare
{
	/// <summary>
	/// Implements IEntityDAO for YB_BZ_INFO rows and holds no state besides the data-access object.
	/// </summary>
	public class YBBZInfoDAO : IEntityDAO
	{
		/// <summary>
		/// Set only by the one-argument constructor. With the parameterless constructor it stays
		/// null, so every method fails and the failure surfaces as a LogonException.
		/// </summary>
		private IDataAccess data;

		public YBBZInfoDAO()
		{
		}

		public YBBZInfoDAO(IDataAccess data)
		{
			this.data=data;
		}
		/**
		 * 将DataSet中的新建数据增加到数据库中、
		 * 一般为表。
		 */
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sql=new SqlStruct();
				sql.SqlString="INSERT INTO YB_BZ_INFO (MEDICARETYPE,JBBM,JBDJ,JBMC,JBZL,PRE0,PRE1,PRE2,PRE3,PRE4,PRE5,PRE6,PRE7,PRE8,PRE9,PYZJM,REMARK,WBZJM"
	+") values (@MEDICARETYPE,@JBBM,@JBDJ,@JBMC,@JBZL,@PRE0,@PRE1,@PRE2,@PRE3,@PRE4,@PRE5,@PRE6,@PRE7,@PRE8,@PRE9,@PYZJM,@REMARK,@WBZJM)";
       
				sql.ParamFields=new ParamField[18];
				sql.ParamFields[0]=new ParamField("@MEDICARETYPE","MEDICARETYPE");
				sql.ParamFields[1]=new ParamField("@JBBM","JBBM");
				sql.ParamFields[2]=new ParamField("@JBDJ","JBDJ");
				sql.ParamFields[3]=new ParamField("@JBMC","JBMC");
				sql.ParamFields[4]=new ParamField("@JBZL","JBZL");
				sql.ParamFields[5]=new ParamField("@PRE0","PRE0");
				sql.ParamFields[6]=new ParamField("@PRE1","PRE1");
				sql.ParamFields[7]=new ParamField("@PRE2","PRE2");
				sql.ParamFields[8]=new ParamField("@PRE3","PRE3");
				sql.ParamFields[9]=new ParamField("@PRE4","PRE4");
				sql.ParamFields[10]=new ParamField("@PRE5","PRE5");
				sql.ParamFields[11]=new ParamField("@PRE6","PRE6");
				sql.ParamFields[12]=new ParamField("@PRE7","PRE7");
				sql.ParamFields[13]=new ParamField("@PRE8","PRE8");
				sql.ParamFields[14]=new ParamField("@PRE9","PRE9");
				sql.ParamFields[15]=new ParamField("@PYZJM","PYZJM");
				sql.ParamFields[16]=new ParamField("@REMARK","REMARK");
				sql.ParamFields[17]=new ParamField("@WBZJM","WBZJM");
       
				// Each row gets its own try. A row whose insert fails is logged with its JBBM and
				// JBMC and skipped, and the loop goes on to the next row. Only failures outside
				// the loop reach the outer catch, such as the DataSet having no YB_BZ_INFO table.
				foreach(DataRow row in entityData.Tables["YB_BZ_INFO"].Rows)
				{
					try
					{
						data.ExecuteNonQuery(row,sql);
					}
					catch
					{
						LogService.GlobalErrorMessage("下载病种过滤：详细:JBBM="+row["JBBM"]+",--JBMC="+row["JBMC"]);
					}
				}
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message,error);
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sql=new SqlStruct();
				
				// GetChanges returns a copy holding only Added, Deleted and Modified rows, so
				// unchanged rows are never written. When there are no changes it returns null, and
				// the resulting NullReferenceException becomes a LogonException. The original
				// DataSet is not accepted here, so its row states stay as they were.
				foreach(DataRow row in entityData.GetChanges().Tables["YB_BZ_INFO"].Rows)
				{
					switch(row.RowState)
					{
						// The single SqlStruct is reused across rows, so each case resets both
						// SqlString and ParamFields before executing.
						case DataRowState.Added:
							sql.SqlString="INSERT INTO YB_BZ_INFO (MEDICARETYPE,JBBM,JBDJ,JBMC,JBZL,PRE0,PRE1,PRE2,PRE3,PRE4,PRE5,PRE6,PRE7,PRE8,PRE9,PYZJM,REMARK,WBZJM"
								+") values (@MEDICARETYPE,@JBBM,@JBDJ,@JBMC,@JBZL,@PRE0,@PRE1,@PRE2,@PRE3,@PRE4,@PRE5,@PRE6,@PRE7,@PRE8,@PRE9,@PYZJM,@REMARK,@WBZJM)";
       
							sql.ParamFields=new ParamField[18];
							sql.ParamFields[0]=new ParamField("@MEDICARETYPE","MEDICARETYPE");
							sql.ParamFields[1]=new ParamField("@JBBM","JBBM");
							sql.ParamFields[2]=new ParamField("@JBDJ","JBDJ");
							sql.ParamFields[3]=new ParamField("@JBMC","JBMC");
							sql.ParamFields[4]=new ParamField("@JBZL","JBZL");
							sql.ParamFields[5]=new ParamField("@PRE0","PRE0");
							sql.ParamFields[6]=new ParamField("@PRE1","PRE1");
							sql.ParamFields[7]=new ParamField("@PRE2","PRE2");
							sql.ParamFields[8]=new ParamField("@PRE3","PRE3");
							sql.ParamFields[9]=new ParamField("@PRE4","PRE4");
							sql.ParamFields[10]=new ParamField("@PRE5","PRE5");
							sql.ParamFields[11]=new ParamField("@PRE6","PRE6");
							sql.ParamFields[12]=new ParamField("@PRE7","PRE7");
							sql.ParamFields[13]=new ParamField("@PRE8","PRE8");
							sql.ParamFields[14]=new ParamField("@PRE9","PRE9");
							sql.ParamFields[15]=new ParamField("@PYZJM","PYZJM");
							sql.ParamFields[16]=new ParamField("@REMARK","REMARK");
							sql.ParamFields[17]=new ParamField("@WBZJM","WBZJM");
      
							data.ExecuteNonQuery(row,sql);
							break;
						case DataRowState.Deleted:
							sql.SqlString="DELETE FROM YB_BZ_INFO WHERE JBBM=@JBBM AND MEDICARETYPE=@MEDICARETYPE ";
       
							sql.ParamFields=new ParamField[2];
							sql.ParamFields[0]=new ParamField("@JBBM","JBBM");
							sql.ParamFields[1]=new ParamField("@MEDICARETYPE","MEDICARETYPE");
							// A Deleted row's current values cannot be read. RejectChanges
							// restores it, in the copy only, to its original values so that JBBM
							// and MEDICARETYPE can be bound to the DELETE. It must run before
							// ExecuteNonQuery.
							row.RejectChanges();
							data.ExecuteNonQuery(row,sql);
							break;
						case DataRowState.Modified:
							sql.SqlString="UPDATE YB_BZ_INFO SET JBDJ=@JBDJ,JBMC=@JBMC,JBZL=@JBZL,PRE0=@PRE0,PRE1=@PRE1,PRE2=@PRE2,PRE3=@PRE3,PRE4=@PRE4,"
								+"PRE5=@PRE5,PRE6=@PRE6,PRE7=@PRE7,PRE8=@PRE8,PRE9=@PRE9,PYZJM=@PYZJM,REMARK=@REMARK,WBZJM=@WBZJM WHERE JBBM=@JBBM AND MEDICARETYPE=@MEDICARETYPE ";
       
							// The parameters follow the SET list first and end with the two WHERE
							// keys, JBBM and MEDICARETYPE. Neither key is in the SET list, so an
							// edited key value only changes which row is matched.
							sql.ParamFields=new ParamField[18];
							sql.ParamFields[0]=new ParamField("@JBDJ","JBDJ");
							sql.ParamFields[1]=new ParamField("@JBMC","JBMC");
							sql.ParamFields[2]=new ParamField("@JBZL","JBZL");
							sql.ParamFields[3]=new ParamField("@PRE0","PRE0");
							sql.ParamFields[4]=new ParamField("@PRE1","PRE1");
							sql.ParamFields[5]=new ParamField("@PRE2","PRE2");
							sql.ParamFields[6]=new ParamField("@PRE3","PRE3");
							sql.ParamFields[7]=new ParamField("@PRE4","PRE4");
							sql.ParamFields[8]=new ParamField("@PRE5","PRE5");
							sql.ParamFields[9]=new ParamField("@PRE6","PRE6");
							sql.ParamFields[10]=new ParamField("@PRE7","PRE7");
							sql.ParamFields[11]=new ParamField("@PRE8","PRE8");
							sql.ParamFields[12]=new ParamField("@PRE9","PRE9");
							sql.ParamFields[13]=new ParamField("@PYZJM","PYZJM");
							sql.ParamFields[14]=new ParamField("@REMARK","REMARK");
							sql.ParamFields[15]=new ParamField("@WBZJM","WBZJM");
							sql.ParamFields[16]=new ParamField("@JBBM","JBBM");
							sql.ParamFields[17]=new ParamField("@MEDICARETYPE","MEDICARETYPE");
      
							data.ExecuteNonQuery(row,sql);
							break;
					}
				}
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message,error);
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sql=new SqlStruct();
				sql.SqlString="DELETE FROM  YB_BZ_INFO WHERE JBBM=@JBBM AND MEDICARETYPE=@MEDICARETYPE";
     
				sql.ParamFields=new ParamField[2];
				sql.ParamFields[0]=new ParamField("@JBBM","JBBM");
				sql.ParamFields[1]=new ParamField("@MEDICARETYPE","MEDICARETYPE");
				// Every row in the table is used as a delete key whatever its RowState. For
				// example, two rows with JBBM A01 under MEDICARETYPE 1 and 2 issue two DELETE
				// statements.
				foreach(DataRow row in entityData.Tables["YB_BZ_INFO"].Rows)
				{
					data.ExecuteNonQuery(row,sql);
				}
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message,error);
			}
		}
		
		/**
		* 根据关键字查询出记录结果集；表里、
		* 以DataSet类型返回。
		*/
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sql=new SqlStruct();
				string strSql="";
				QueryParameterCollection queryParams;
				YBBZInfoData ds =new YBBZInfoData();
				
				// The filter is on JBBM alone, so a code present under several MEDICARETYPE values
				// returns one row per type. MEDICARETYPE itself is not among the selected columns.
				strSql="SELECT YB_BZ_INFO.JBBM,YB_BZ_INFO.JBDJ,YB_BZ_INFO.JBMC,YB_BZ_INFO.JBZL,YB_BZ_INFO.PRE0,YB_BZ_INFO.PRE1,YB_BZ_INFO.PRE2,YB_BZ_INFO.PRE3,YB_BZ_INFO.PRE4,YB_BZ_INFO.PRE5,YB_BZ_INFO.PRE6,YB_BZ_INFO.PRE7,YB_BZ_INFO.PRE8,YB_BZ_INFO.PRE9,YB_BZ_INFO.PYZJM,YB_BZ_INFO.REMARK,YB_BZ_INFO.WBZJM from YB_BZ_INFO WHERE JBBM=@JBBM";
    
				queryParams=new QueryParameterCollection(1);
				queryParams.Add("@JBBM", strKeyValue);
    
				// Results go into the YB_BZ_INFO table of the typed YBBZInfoData dataset.
				data.ExecuteDataset(strSql,queryParams,ds,"YB_BZ_INFO");					
				return ds;
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message,error);
			}
		}

		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				SqlStruct sql=new SqlStruct();
				string strSql="";
				QueryParameterCollection queryParams;
				YBBZInfoData ds =new YBBZInfoData();
				
				strSql="SELECT YB_BZ_INFO.JBBM,YB_BZ_INFO.JBDJ,YB_BZ_INFO.JBMC,YB_BZ_INFO.JBZL,YB_BZ_INFO.PRE0,YB_BZ_INFO.PRE1,YB_BZ_INFO.PRE2,YB_BZ_INFO.PRE3,YB_BZ_INFO.PRE4,YB_BZ_INFO.PRE5,YB_BZ_INFO.PRE6,YB_BZ_INFO.PRE7,YB_BZ_INFO.PRE8,YB_BZ_INFO.PRE9,YB_BZ_INFO.PYZJM,YB_BZ_INFO.REMARK,YB_BZ_INFO.WBZJM from YB_BZ_INFO WHERE JBBM=@JBBM";
    
				queryParams=new QueryParameterCollection(1);
				// Only element 0 is used as the JBBM value. An empty ArrayList throws
				// ArgumentOutOfRangeException, which is rethrown as a LogonException.
				queryParams.Add("@JBBM", KeyValue[0]);
				
				data.ExecuteDataset(strSql,queryParams,ds,"YB_BZ_INFO");					
				return ds;
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message,error);
			}
		}
		
		/**
		* 查询全部对象、
		*
		*/
		public DataSet FindAll()
		{
			try
			{
				string strSql="SELECT YB_BZ_INFO.* FROM YB_BZ_INFO ";
    
				// A plain, untyped DataSet is returned here, unlike the typed YBBZInfoData of the
				// JBBM lookups.
				DataSet objDataSet=new DataSet();
				data.ExecuteDataset(strSql,objDataSet);					
				return objDataSet;
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message,error);
			}
		}
		
		/**
		* 删除全部实体、表中
		*/
		public void deleteEntity()
		{
			try
			{
				// Removes every row of the table regardless of MEDICARETYPE.
				string strSql="DELETE FROM　YB_BZ_INFO ";
				data.ExecuteNonQuery(strSql);
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message,error);
			}
		}

		public DataSet FindAll(int medicareType)
		{
			try
			{
				// The integer is appended to the text directly. For example, medicareType 2 gives
				// "... WHERE MEDICARETYPE= 2".
				string strSql="SELECT YB_BZ_INFO.* FROM YB_BZ_INFO WHERE MEDICARETYPE= "+medicareType;
				DataSet objDataSet=new DataSet();
				data.ExecuteDataset(strSql,objDataSet);					
				return objDataSet;
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message,error);
			}
		}

		/**
		* 删除人员类别的全部病种
		*/
		public void deleteEntity(int medicareType)
		{
			try
			{
				// Deletes all disease rows for one medicare type. For example, 3 removes every row
				// whose MEDICARETYPE is 3 and leaves other types untouched.
				string strSql="DELETE FROM　YB_BZ_INFO WHERE MEDICARETYPE= "+medicareType;
				data.ExecuteNonQuery(strSql);
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message,error);
			}
		}

		/**
		* 根据关键字查询出记录结果集；表里、
		* 以DataSet类型返回。
		*/
		public DataSet FindByPrimaryKey(string strKeyValue,string medicareType)
		{
			try
			{
				SqlStruct sql=new SqlStruct();
				string strSql="";
				QueryParameterCollection queryParams;
				DataSet ds=new DataSet();
				
				// Matches on both key columns, so at most the one row for that code and type is
				// expected. SELECT * returns every column, MEDICARETYPE included.
				strSql="SELECT * from YB_BZ_INFO WHERE JBBM=@JBBM AND MEDICARETYPE = @MEDICARETYPE";
    
				queryParams=new QueryParameterCollection(2);
				queryParams.Add("@JBBM", strKeyValue);
				queryParams.Add("@MEDICARETYPE", medicareType);
    
				// ds is a plain DataSet, and the rows land in a table named YB_BZ_INFO.
				data.ExecuteDataset(strSql,queryParams,ds,"YB_BZ_INFO");					
				return ds;
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message,error);
			}
		}
	}
}
