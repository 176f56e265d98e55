/*
 * Maps DataSet rows to and from the E_PADCONTROLTYPE table through the IDataAccess object given to
 * the constructor, with PADCONTROLID alone identifying a record. Inserts and deletes bind each
 * row's columns to named parameters and run one statement per row, while updateEntity picks
 * INSERT, DELETE or UPDATE from each changed row's RowState. Key lookups and the full listing fill
 * EPadControlTypeData, and the lookup by PADNAMEID fills EPatientPadControlData. Each data method
 * rethrows any error, including a write that affects zero rows, as a LogonException that keeps the
 * original message and inner exception.
 */
using System;
using System.Data;

using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityData.His.Common;


namespace EntityDAO.His.Common
{
	public class EPadControlTypeDAO : IEntityDAO
	{

		/// <summary>
		/// Set only by the IDataAccess constructor; with the default constructor it stays null and
		/// every data call fails with a wrapped exception.
		/// </summary>
		private IDataAccess data;


		/// <summary>
		/// 默认的构造函数
		/// </summary>
		public EPadControlTypeDAO()
		{

		}
		/// <summary>
		/// 带有系统访问参数的构造函数
		/// </summary>
		/// <param name="data"></param>
		public EPadControlTypeDAO(IDataAccess data)
		{
			this.data=data;

		}

		#region IEntityDAO 成员

		/// <summary>
		/// 增加记录的数据访问函数
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sql= new SqlStruct();
				sql.SqlString="INSERT INTO E_PADCONTROLTYPE (REMARK,PADCONTROLID,PADCONTROLTYPE,PADCONTROLTIME,PADCONTROLUNIT,PADCONTROLOBJECT,PADNAMEID) values (@REMARK,@PADCONTROLID,@PADCONTROLTYPE,@PADCONTROLTIME,@PADCONTROLUNIT,@PADCONTROLOBJECT,@PADNAMEID)";
				sql.ParamFields= new ParamField[]{
													 new ParamField("@REMARK","REMARK"),
													 new ParamField("@PADCONTROLID","PADCONTROLID"),
													 new ParamField("@PADCONTROLTYPE","PADCONTROLTYPE"),
													 new ParamField("@PADCONTROLTIME","PADCONTROLTIME"),
													 new ParamField("@PADCONTROLUNIT","PADCONTROLUNIT"),
													 new ParamField("@PADCONTROLOBJECT","PADCONTROLOBJECT"),
													 new ParamField("@PADNAMEID","PADNAMEID")
												 };
				int iResult;
				// Requires a table named E_PADCONTROLTYPE; rows are inserted in order, and the
				// first zero count or error stops the loop without undoing rows already written.
				foreach(DataRow theRow in entityData.Tables["E_PADCONTROLTYPE"].Rows)
				{
					iResult=data.ExecuteNonQuery(theRow,sql);
					if(iResult==0)
					{
						throw new LogonException("记录没有新增成功！");
					}
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);

			}

		}

		/// <summary>
		/// 更新记录的数据访问函数
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sql= new SqlStruct();
				int iResult;
				// GetChanges yields a copy of only the changed rows, or null when there are none,
				// which makes this line throw and ends in a LogonException.
				foreach(DataRow theRow in entityData.GetChanges().Tables["E_PADCONTROLTYPE"].Rows)
				{
					switch(theRow.RowState)
					{
						case DataRowState.Added:
							sql.SqlString="INSERT INTO E_PADCONTROLTYPE (REMARK,PADCONTROLID,PADCONTROLTYPE,PADCONTROLTIME,PADCONTROLUNIT,PADCONTROLOBJECT,PADNAMEID) values (@REMARK,@PADCONTROLID,@PADCONTROLTYPE,@PADCONTROLTIME,@PADCONTROLUNIT,@PADCONTROLOBJECT,@PADNAMEID)";
							sql.ParamFields= new ParamField[]{
																 new ParamField("@REMARK","REMARK"),
																 new ParamField("@PADCONTROLID","PADCONTROLID"),
																 new ParamField("@PADCONTROLTYPE","PADCONTROLTYPE"),
																 new ParamField("@PADCONTROLTIME","PADCONTROLTIME"),
																 new ParamField("@PADCONTROLUNIT","PADCONTROLUNIT"),
																 new ParamField("@PADCONTROLOBJECT","PADCONTROLOBJECT"),
																 new ParamField("@PADNAMEID","PADNAMEID")
															 };

							iResult=data.ExecuteNonQuery(theRow,sql);
							if(iResult==0)
							{
								throw new LogonException("记录没有新增成功！");
							}

							break;
						case DataRowState.Deleted:
							
							sql.SqlString="DELETE FROM E_PADCONTROLTYPE WHERE PADCONTROLID=@PADCONTROLID";
							sql.ParamFields= new ParamField[]{
																 new ParamField("@PADCONTROLID","PADCONTROLID")
															 };
							// Restores the deleted row's original values in the GetChanges copy so
							// PADCONTROLID can be read and bound for the DELETE.
							theRow.RejectChanges();	
							int iResult2=data.ExecuteNonQuery(theRow,sql);
							if(iResult2==0)
							{
								throw new LogonException("记录没有删除成功！");
							}
							break;
						case DataRowState.Modified:
							// PADCONTROLID is the WHERE key and is absent from the SET list, so an
							// update never changes a record's ID.
							sql.SqlString="UPDATE E_PADCONTROLTYPE SET REMARK=@REMARK,PADCONTROLTYPE=@PADCONTROLTYPE,PADCONTROLTIME=@PADCONTROLTIME,PADCONTROLUNIT=@PADCONTROLUNIT,PADCONTROLOBJECT=@PADCONTROLOBJECT,PADNAMEID=@PADNAMEID WHERE PADCONTROLID=@PADCONTROLID";
							sql.ParamFields= new ParamField[]{
																 new ParamField("@REMARK","REMARK"),
																 new ParamField("@PADCONTROLTYPE","PADCONTROLTYPE"),
																 new ParamField("@PADCONTROLTIME","PADCONTROLTIME"),
																 new ParamField("@PADCONTROLUNIT","PADCONTROLUNIT"),
																 new ParamField("@PADCONTROLOBJECT","PADCONTROLOBJECT"),
																 new ParamField("@PADCONTROLID","PADCONTROLID"),
																 new ParamField("@PADNAMEID","PADNAMEID")
															 };
							int iResult3=data.ExecuteNonQuery(theRow,sql);
							if(iResult3==0)
							{
								throw new LogonException("记录没有更新成功！");
							}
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
		/// 删除记录的数据访问函数
		/// </summary>
		/// <param name="entityData"></param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sql= new SqlStruct();
				sql.SqlString="DELETE FROM E_PADCONTROLTYPE WHERE PADCONTROLID=@PADCONTROLID";
				sql.ParamFields= new ParamField[]{
													 new ParamField("@PADCONTROLID","PADCONTROLID")
												 };
				int iResult;
				// Deletes every row in the table whatever its RowState, stopping at the first one
				// whose PADCONTROLID matches no record.
				foreach(DataRow theRow in entityData.Tables["E_PADCONTROLTYPE"].Rows)
				{
					iResult=data.ExecuteNonQuery(theRow,sql);
					if(iResult==0)
					{
						throw new LogonException("记录没有删除成功！");
					}
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}

		}

		/// <summary>
		/// 通过主键查询数据的数据访问函数
		/// </summary>
		/// <param name="strKeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sql= new SqlStruct();
				string sqlString="";
				QueryParameterCollection collect;
				EPadControlTypeData resultData = new EPadControlTypeData();			
				sqlString="SELECT E_PADCONTROLTYPE.REMARK,E_PADCONTROLTYPE.PADCONTROLID,E_PADCONTROLTYPE.PADCONTROLTYPE,E_PADCONTROLTYPE.PADCONTROLTIME,E_PADCONTROLTYPE.PADCONTROLUNIT,E_PADCONTROLTYPE.PADCONTROLOBJECT,E_PADCONTROLTYPE.PADNAMEID from E_PADCONTROLTYPE WHERE PADCONTROLID=@PADCONTROLID";
				collect=new QueryParameterCollection(1);
				collect.Add("@PADCONTROLID",strKeyValue);
				data.ExecuteDataset(sqlString,collect,resultData,"E_PADCONTROLTYPE");
				return resultData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);

			}
		}

		/// <summary>
		/// 通过主键查询数据的数据访问函数
		/// </summary>
		/// <param name="KeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct sql= new SqlStruct();
				string sqlString="";
				QueryParameterCollection collect;
				EPadControlTypeData resultData = new EPadControlTypeData();			
				sqlString="SELECT E_PADCONTROLTYPE.REMARK,E_PADCONTROLTYPE.PADCONTROLID,E_PADCONTROLTYPE.PADCONTROLTYPE,E_PADCONTROLTYPE.PADCONTROLTIME,E_PADCONTROLTYPE.PADCONTROLUNIT,E_PADCONTROLTYPE.PADCONTROLOBJECT,E_PADCONTROLTYPE.PADNAMEID from E_PADCONTROLTYPE WHERE PADCONTROLID=@PADCONTROLID";
				collect=new QueryParameterCollection(1);
				// Only the first list element is used as the key; an empty list throws and is
				// wrapped as LogonException.
				collect.Add("@PADCONTROLID",KeyValue[0]);
				data.ExecuteDataset(sqlString,collect,resultData,"E_PADCONTROLTYPE");
				return resultData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);

			}
		}

		/// <summary>
		/// 查询所有记录的数据访问函数
		/// </summary>
		/// <returns></returns>
		public DataSet FindAll()
		{
			
			try
			{
				string sqlString="";
				EPadControlTypeData resultData = new EPadControlTypeData();
				// No filter or ORDER BY, so every record is returned in the order the database
				// chooses.
				sqlString="SELECT E_PADCONTROLTYPE.REMARK,E_PADCONTROLTYPE.PADCONTROLID,E_PADCONTROLTYPE.PADCONTROLTYPE,E_PADCONTROLTYPE.PADCONTROLTIME,E_PADCONTROLTYPE.PADCONTROLUNIT,E_PADCONTROLTYPE.PADCONTROLOBJECT,E_PADCONTROLTYPE.PADNAMEID from E_PADCONTROLTYPE";

				data.ExecuteDataset(sqlString,resultData, "E_PADCONTROLTYPE");

				return resultData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);

			}
		}

		#endregion IEntityDAO 成员

		#region 数据访问函数


		/// <summary>
		/// 通过PadNameID查询PadControlType
		/// </summary>
		/// <param name="PadNameID">表格类型名称</param>
		/// <returns>PadType列表</returns>
		public DataSet FindAllByPadNameID(string PadNameID)
		{
			try
			{
				string strSql;
				// Filled as EPatientPadControlData, a different typed DataSet from the other
				// queries in this class, under the table name E_PADCONTROLTYPE.
				EPatientPadControlData resultData = new EPatientPadControlData();
				// Selects a subset of the columns, leaving out PADCONTROLOBJECT.
				strSql = "select PADCONTROLID, " +
					"PADCONTROLTYPE, " +
					"PADCONTROLTIME, " +
					"PADCONTROLUNIT, " +
					"REMARK," +
					"E_PADCONTROLTYPE.PADNAMEID " +
					"from E_PADCONTROLTYPE where PADNAMEID=@PADNAMEID ";


				QueryParameterCollection collect = new QueryParameterCollection(1);
				collect.Add("@PADNAMEID",PadNameID);
				
				data.ExecuteDataset(strSql,collect,resultData,"E_PADCONTROLTYPE");

				return resultData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);

			}
		}

		#endregion
	}
}
