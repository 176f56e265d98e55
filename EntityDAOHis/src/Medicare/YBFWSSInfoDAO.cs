/*
 * Maintains YB_FWSS_INFO rows keyed by FWSSBM, carrying PRICE, PRE0 to PRE9, MEDICARETYPE and the
 * other listed columns, through the IDataAccess given to the constructor. insertEntity,
 * deleteEntity(DataSet) and updateEntity work row by row on the passed DataSet's YB_FWSS_INFO
 * table. Each @ parameter is bound from the column of the same name. updateEntity picks INSERT,
 * DELETE or UPDATE from each changed row's RowState. deleteEntity() empties the table, and FindAll
 * reads all rows of one medicare type. Every failure is rethrown as LogonException with the
 * original as inner exception.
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
	/// 医保收费项目DAO
	/// </summary>
	public class YBFWSSInfoDAO:IEntityDAO
	{
		/// <summary>
		/// Set only by the second constructor; after the parameterless one every method fails on
		/// its first database call, which surfaces as LogonException.
		/// </summary>
		private IDataAccess data;

		public YBFWSSInfoDAO()
		{
			
		}

		public YBFWSSInfoDAO(IDataAccess data)
		{
			this.data = data;
		}
		// 添加医保服务设施项目数据
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				// Binds all twenty columns from each row, so the table passed in has to carry
				// every one of them, MEDICARETYPE included.
				sqlStruct.SqlString ="INSERT INTO YB_FWSS_INFO (DW,FWSSBM,FWSSMC,PRE0,PRE1,PRE2,PRE3,PRE4,PRE5,PRE6,PRE7,PRE8,PRE9,PRICE,PYZJM,REMARK,SFLB,WBZJM,XMDJ,MEDICARETYPE) values (@DW,@FWSSBM,@FWSSMC,@PRE0,@PRE1,@PRE2,@PRE3,@PRE4,@PRE5,@PRE6,@PRE7,@PRE8,@PRE9,@PRICE,@PYZJM,@REMARK,@SFLB,@WBZJM,@XMDJ,@MEDICARETYPE)";
				sqlStruct.ParamFields = new ParamField[] {
					new ParamField("@DW","DW"),
					new ParamField("@FWSSBM","FWSSBM"),
					new ParamField("@FWSSMC","FWSSMC"),
					new ParamField("@PRE0","PRE0"),
					new ParamField("@PRE1","PRE1"),
					new ParamField("@PRE2","PRE2"),
					new ParamField("@PRE3","PRE3"),
					new ParamField("@PRE4","PRE4"),
					new ParamField("@PRE5","PRE5"),
					new ParamField("@PRE6","PRE6"),
					new ParamField("@PRE7","PRE7"),
					new ParamField("@PRE8","PRE8"),
					new ParamField("@PRE9","PRE9"),
					new ParamField("@PRICE","PRICE"),
					new ParamField("@PYZJM","PYZJM"),
					new ParamField("@REMARK","REMARK"),
					new ParamField("@SFLB","SFLB"),
					new ParamField("@WBZJM","WBZJM"),
					new ParamField("@XMDJ","XMDJ"),
					new ParamField("@MEDICARETYPE","MEDICARETYPE")
				};
				foreach(DataRow row in entityData.Tables["YB_FWSS_INFO"].Rows)
				{
					data.ExecuteNonQuery(row, sqlStruct);
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}
		// 改变医保服务设施项目数据
		public void updateEntity(DataSet entityData)
		{
			try
			{
				// One SqlStruct serves every row; each case below replaces both the SQL and the
				// parameter map before executing, so the previous row's statement is never reused
				// by mistake.
				SqlStruct sqlStruct = new SqlStruct();

				// GetChanges copies only Added, Deleted and Modified rows, so the three cases
				// cover all it yields. With no pending changes it returns null and the table
				// lookup throws, so call this only after edits.
				foreach(DataRow row in entityData.GetChanges().Tables["YB_FWSS_INFO"].Rows)
				{
					switch(row.RowState)
					{
						case DataRowState.Added:	// 新建
							sqlStruct.SqlString = "INSERT INTO YB_FWSS_INFO (DW,FWSSBM,FWSSMC,PRE0,PRE1,PRE2,PRE3,PRE4,PRE5,PRE6,PRE7,PRE8,PRE9,PRICE,PYZJM,REMARK,SFLB,WBZJM,XMDJ,MEDICARETYPE) values (@DW,@FWSSBM,@FWSSMC,@PRE0,@PRE1,@PRE2,@PRE3,@PRE4,@PRE5,@PRE6,@PRE7,@PRE8,@PRE9,@PRICE,@PYZJM,@REMARK,@SFLB,@WBZJM,@XMDJ,@MEDICARETYPE)";
							sqlStruct.ParamFields = new ParamField[] {
								new ParamField("@DW","DW"),
								new ParamField("@FWSSBM","FWSSBM"),
								new ParamField("@FWSSMC","FWSSMC"),
								new ParamField("@PRE0","PRE0"),
								new ParamField("@PRE1","PRE1"),
								new ParamField("@PRE2","PRE2"),
								new ParamField("@PRE3","PRE3"),
								new ParamField("@PRE4","PRE4"),
								new ParamField("@PRE5","PRE5"),
								new ParamField("@PRE6","PRE6"),
								new ParamField("@PRE7","PRE7"),
								new ParamField("@PRE8","PRE8"),
								new ParamField("@PRE9","PRE9"),
								new ParamField("@PRICE","PRICE"),
								new ParamField("@PYZJM","PYZJM"),
								new ParamField("@REMARK","REMARK"),
								new ParamField("@SFLB","SFLB"),
								new ParamField("@WBZJM","WBZJM"),
								new ParamField("@XMDJ","XMDJ"),
								new ParamField("@MEDICARETYPE","MEDICARETYPE")
							};
							data.ExecuteNonQuery(row,sqlStruct);
							break;
						case DataRowState.Deleted:	// 删除
							sqlStruct.SqlString = "DELETE YB_FWSS_INFO WHERE FWSSBM=@FWSSBM";
							sqlStruct.ParamFields = new ParamField[] {
								new ParamField("@FWSSBM","FWSSBM")
							};
							// A Deleted row's current values cannot be read, so this row in the
							// change copy is rolled back to its original values to bind @FWSSBM;
							// the caller's DataSet keeps its deletion.
							row.RejectChanges();
							data.ExecuteNonQuery(row,sqlStruct);
							break;
						case DataRowState.Modified:	// 更改
							// Every column but FWSSBM is overwritten from the row's current
							// values. FWSSBM is only the WHERE key, so a row whose FWSSBM was
							// edited targets the record with the new code.
							sqlStruct.SqlString = "UPDATE YB_FWSS_INFO SET DW=@DW,FWSSMC=@FWSSMC,PRE0=@PRE0,PRE1=@PRE1,PRE2=@PRE2,PRE3=@PRE3,PRE4=@PRE4,PRE5=@PRE5,PRE6=@PRE6,PRE7=@PRE7,PRE8=@PRE8,PRE9=@PRE9,PRICE=@PRICE,PYZJM=@PYZJM,REMARK=@REMARK,SFLB=@SFLB,WBZJM=@WBZJM,XMDJ=@XMDJ,MEDICARETYPE=@MEDICARETYPE WHERE FWSSBM=@FWSSBM";
							sqlStruct.ParamFields = new ParamField[] {
								new ParamField("@DW","DW"),
								new ParamField("@FWSSMC","FWSSMC"),
								new ParamField("@PRE0","PRE0"),
								new ParamField("@PRE1","PRE1"),
								new ParamField("@PRE2","PRE2"),
								new ParamField("@PRE3","PRE3"),
								new ParamField("@PRE4","PRE4"),
								new ParamField("@PRE5","PRE5"),
								new ParamField("@PRE6","PRE6"),
								new ParamField("@PRE7","PRE7"),
								new ParamField("@PRE8","PRE8"),
								new ParamField("@PRE9","PRE9"),
								new ParamField("@PRICE","PRICE"),
								new ParamField("@PYZJM","PYZJM"),
								new ParamField("@REMARK","REMARK"),
								new ParamField("@SFLB","SFLB"),
								new ParamField("@WBZJM","WBZJM"),
								new ParamField("@XMDJ","XMDJ"),
								new ParamField("@MEDICARETYPE","MEDICARETYPE"),
								new ParamField("@FWSSBM","FWSSBM")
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

		// 删除医保服务设施项目数据
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();

				sqlStruct.SqlString = "DELETE YB_FWSS_INFO WHERE FWSSBM=@FWSSBM";
				sqlStruct.ParamFields = new ParamField[] {
					new ParamField("@FWSSBM","FWSSBM")
				};

				// Each row is deleted by FWSSBM whatever its RowState; other columns in the row
				// are ignored.
				foreach(DataRow row in entityData.Tables["YB_FWSS_INFO"].Rows)
				{
					data.ExecuteNonQuery(row, sqlStruct);
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		
		// 根据主键查询出相应的医保服务设施项目数据
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSql = "";
				QueryParameterCollection parameters;
				YBFWSSInfoData entityData = new YBFWSSInfoData();
				
				// Fills the typed YBFWSSInfoData under the YB_FWSS_INFO table; that table has zero
				// rows when FWSSBM is absent.
				strSql = "SELECT YB_FWSS_INFO.DW,YB_FWSS_INFO.FWSSBM,YB_FWSS_INFO.FWSSMC,YB_FWSS_INFO.PRE0,YB_FWSS_INFO.PRE1,YB_FWSS_INFO.PRE2,YB_FWSS_INFO.PRE3,YB_FWSS_INFO.PRE4,YB_FWSS_INFO.PRE5,YB_FWSS_INFO.PRE6,YB_FWSS_INFO.PRE7,YB_FWSS_INFO.PRE8,YB_FWSS_INFO.PRE9,YB_FWSS_INFO.PRICE,YB_FWSS_INFO.PYZJM,YB_FWSS_INFO.REMARK,YB_FWSS_INFO.SFLB,YB_FWSS_INFO.WBZJM,YB_FWSS_INFO.XMDJ,MEDICARETYPE from YB_FWSS_INFO WHERE FWSSBM=@FWSSBM";
				parameters = new QueryParameterCollection(1);
				parameters.Add("@FWSSBM",strKeyValue);
				data.ExecuteDataset(strSql,parameters,entityData,"YB_FWSS_INFO");
			
				return entityData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}
		// 根据主键查询出相应的医保服务设施项目数据
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSql = "";
				QueryParameterCollection parameters;
				YBFWSSInfoData entityData = new YBFWSSInfoData();

				strSql = "SELECT YB_FWSS_INFO.DW,YB_FWSS_INFO.FWSSBM,YB_FWSS_INFO.FWSSMC,YB_FWSS_INFO.PRE0,YB_FWSS_INFO.PRE1,YB_FWSS_INFO.PRE2,YB_FWSS_INFO.PRE3,YB_FWSS_INFO.PRE4,YB_FWSS_INFO.PRE5,YB_FWSS_INFO.PRE6,YB_FWSS_INFO.PRE7,YB_FWSS_INFO.PRE8,YB_FWSS_INFO.PRE9,YB_FWSS_INFO.PRICE,YB_FWSS_INFO.PYZJM,YB_FWSS_INFO.REMARK,YB_FWSS_INFO.SFLB,YB_FWSS_INFO.WBZJM,YB_FWSS_INFO.XMDJ,MEDICARETYPE from YB_FWSS_INFO WHERE FWSSBM=@FWSSBM";
				parameters = new QueryParameterCollection(1);
				// Only the first list element is used as FWSSBM; an empty list throws, surfacing
				// as LogonException.
				parameters.Add("@FWSSBM",KeyValue[0]);
				data.ExecuteDataset(strSql,parameters,entityData,"YB_FWSS_INFO");

				return entityData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}
		// 删除所有的医保服务设施项目数据
		public void deleteEntity()
		{
			try
			{
				// No WHERE clause, so every row of every medicare type is removed, unlike FindAll,
				// which filters by type.
				string sql = "DELETE FROM　YB_FWSS_INFO ";

				data.ExecuteNonQuery(sql);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}
		/// <summary>
		/// 查询全部信息
		/// </summary>
		public DataSet FindAll(int medicareType)
		{
			try
			{				
				// medicareType is an int, so the appended text is a bare number: 2 gives WHERE
				// MEDICARETYPE=2. The rows come back in an untyped DataSet with all columns.
				string sql = "SELECT YB_FWSS_INFO.* FROM YB_FWSS_INFO WHERE MEDICARETYPE=" + medicareType;
				DataSet ds = new DataSet();

				data.ExecuteDataset(sql,ds);
				return ds;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}	
	}
}
