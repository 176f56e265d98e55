/*
 * Reads and writes the T_PLUS_FEE table, where each row holds a PLUSFEE amount and a REMARK for an
 * OFFICEID. Write methods map SQL parameters to same-named DataRow columns through a SqlStruct and
 * run them once per row through the injected IDataAccess. Reads fill the typed PlusFeeData.
 * OFFICEID is the only key used for update, delete and lookup, so the ArrayList overload of
 * FindByPrimaryKey reads just its first item. Failures are rethrown as LogonException wrapping the
 * original exception.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Disjoin;

namespace EntityDAO.His.Disjoin
{
	public class PlusFeeDAO : IEntityDAO
	{
		private IDataAccess data; 
		
		/// <summary>
		/// Leaves data null; the methods below all call through it, so the IDataAccess constructor
		/// is needed before calling them.
		/// </summary>
		public PlusFeeDAO()
		{
			
		}

		public PlusFeeDAO(IDataAccess data)
		{
			this.data = data;
		}
		
		#region IEntityDAO 成员

		/// <summary>
		/// Inserts every row of the T_PLUS_FEE table whatever its RowState, reusing one parameter
		/// map for all rows.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				sqlStruct.SqlString = "INSERT INTO T_PLUS_FEE (REMARK,OFFICEID,PLUSFEE) values (@REMARK,@OFFICEID,@PLUSFEE)";
				sqlStruct.ParamFields = new ParamField[] 
				{
				   new ParamField("@REMARK","REMARK"),
				   new ParamField("@OFFICEID","OFFICEID"),
				   new ParamField("@PLUSFEE","PLUSFEE")
				};
				foreach(DataRow myRow in entityData.Tables["T_PLUS_FEE"].Rows)
				{
					data.ExecuteNonQuery(myRow,sqlStruct);
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Writes only the pending changes, taken from the GetChanges copy; unlike the arrangement
		/// DAO, it returns quietly when nothing has changed.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				DataSet changes = entityData.GetChanges();
				if(changes == null)
				{
					return;
				}
				foreach(DataRow myRow in changes.Tables["T_PLUS_FEE"].Rows)
				{
					switch(myRow.RowState)
					{
						case DataRowState.Added:
							//绑定插入语句的变量
							sqlStruct.SqlString = "INSERT INTO T_PLUS_FEE (REMARK,OFFICEID,PLUSFEE) values (@REMARK,@OFFICEID,@PLUSFEE)";
							sqlStruct.ParamFields = new ParamField[] 
							{
							   new ParamField("@REMARK","REMARK"),
							   new ParamField("@OFFICEID","OFFICEID"),
							   new ParamField("@PLUSFEE","PLUSFEE")
							};
							//执行数据库插入操作
							data.ExecuteNonQuery(myRow,sqlStruct);
							break;
						// A deleted fee is removed by OFFICEID, which removes every stored row
						// with that office.
						case DataRowState.Deleted:
							//绑定删除语句的变量
							sqlStruct.SqlString = "DELETE FROM T_PLUS_FEE WHERE OFFICEID=@OFFICEID";	      
							// RejectChanges is needed because a Deleted row's current values can't
							// be read; it restores the original values, and it changes only the
							// GetChanges copy.
							sqlStruct.ParamFields = new ParamField[] {
																		 new ParamField("@OFFICEID","OFFICEID")
																	 };
							//将行状态设置回Unchanged
							myRow.RejectChanges();
							//更新数据库
							data.ExecuteNonQuery(myRow,sqlStruct);
							break;
						// OFFICEID is not in the SET list, so it only selects which row gets the
						// new REMARK and PLUSFEE.
						case DataRowState.Modified:
							//绑定更新语句的变量
							sqlStruct.SqlString = "UPDATE T_PLUS_FEE SET REMARK=@REMARK,PLUSFEE=@PLUSFEE WHERE OFFICEID=@OFFICEID";
							sqlStruct.ParamFields =new ParamField[] 
							{
								new ParamField("@REMARK","REMARK"),
								new ParamField("@PLUSFEE","PLUSFEE"),
								new ParamField("@OFFICEID","OFFICEID")
							};
							data.ExecuteNonQuery(myRow,sqlStruct);
							break;
					}
				}
				
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Removes stored rows by OFFICEID once for each row of the table, whatever its RowState.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				sqlStruct.SqlString= "DELETE FROM T_PLUS_FEE WHERE OFFICEID=@OFFICEID";

				sqlStruct.ParamFields = new ParamField[]
				{
					new ParamField("@OFFICEID","OFFICEID")
				};
				foreach(DataRow myRow in entityData.Tables["T_PLUS_FEE"].Rows)
				{
					data.ExecuteNonQuery(myRow,sqlStruct);
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Joins each fee to T_OFFICE to add the office name OFFICE; fees whose OFFICEID has no
		/// office row are left out.
		/// </summary>
		public System.Data.DataSet FindAll()
		{ 
			try
			{
				string strSql = @" SELECT T_OFFICE.OFFICE,T_PLUS_FEE.OFFICEID,T_PLUS_FEE.PLUSFEE,T_PLUS_FEE.REMARK 
								FROM T_PLUS_FEE,T_OFFICE WHERE T_OFFICE.OFFICEID=T_PLUS_FEE.OFFICEID";
				PlusFeeData ds = new PlusFeeData();
				data.ExecuteDataset(strSql,ds,"T_PLUS_FEE");
				return ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSql = "";
				QueryParameterCollection queryParameters;
				// Fills the typed PlusFeeData with the REMARK, OFFICEID and PLUSFEE of the fees
				// for one OFFICEID.
				PlusFeeData ds = new PlusFeeData();
				strSql = "SELECT T_PLUS_FEE.REMARK,T_PLUS_FEE.OFFICEID,T_PLUS_FEE.PLUSFEE from T_PLUS_FEE WHERE OFFICEID=@OFFICEID";
				
				queryParameters = new QueryParameterCollection(1);
				queryParameters.Add("@OFFICEID",strKeyValue);
				
				data.ExecuteDataset(strSql,queryParameters ,ds,"T_PLUS_FEE");
				

				return ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		// 重载查询方法
		public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSql = "";
				QueryParameterCollection queryParameters;
				PlusFeeData ds = new PlusFeeData();
				strSql = "SELECT T_PLUS_FEE.REMARK,T_PLUS_FEE.OFFICEID,T_PLUS_FEE.PLUSFEE from T_PLUS_FEE WHERE OFFICEID=@OFFICEID";
				queryParameters = new QueryParameterCollection(1);
				// Only KeyValue[0] is used; an empty list makes the indexer throw, which is
				// rethrown as LogonException.
				queryParameters.Add("@OFFICEID",KeyValue[0]);
				
				data.ExecuteDataset(strSql,queryParameters ,ds,"T_PLUS_FEE");
				

				return ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion
		/// <summary>
		///  按科室查询加收费用
		/// </summary>
		public  DataSet FindAll(string officeId)
		{
			try
			{
				// Unlike FindByPrimaryKey, this selects every column with SELECT * for the given
				// office.
				QueryParameterCollection param = new QueryParameterCollection();
				string strSql = @"SELECT * FROM T_PLUS_FEE WHERE OFFICEID = :OFFICEID";
				param.Add(":OFFICEID",officeId);
				PlusFeeData dataSet = new PlusFeeData();
				data.ExecuteDataset(strSql,param,dataSet,"T_PLUS_FEE");
				return dataSet;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
	}
}
