/*
 * Reads and writes the mapping between operations and executing offices held in S_OPS_OFFICE,
 * where each row is identified by the pair OPSID and EXECOFFICEID. Write methods take a DataSet
 * and read its S_OPS_OFFICE table row by row. Each ParamField pairs a SQL parameter name with the
 * column that supplies its value. Read methods fill an OpsOfficeData or a plain DataSet under the
 * table name S_OPS_OFFICE. Every call goes through the IDataAccess given to the constructor, and
 * every exception is rethrown as a LogonException carrying the original message and the original
 * exception as inner exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using Sylatro.Data;
using EntityData.His.Common;

namespace EntityDAO.His.Common	
{
	/// <summary>
	/// 手术科室对照DAO
	/// </summary>
	public class OpsOfficeDAO:IEntityDAO 
	{
		/// <summary>
		/// Every method uses this field. It stays null when the parameterless constructor is used,
		/// so an instance must be built with an IDataAccess before any method is called.
		/// </summary>
		private IDataAccess data;

		public OpsOfficeDAO()
		{
		}
		public OpsOfficeDAO(IDataAccess data)
		{
			this.data = data;
		}
		#region S_OPS_OFFICE操作表
		/// <summary>
		/// 新建手术科室对照
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct objSqlStr = new SqlStruct();

				objSqlStr.SqlString ="INSERT INTO S_OPS_OFFICE (OPSID,EXECOFFICEID) values (@OPSID,@EXECOFFICEID)";
				objSqlStr.ParamFields = new ParamField[]{	new ParamField("@OPSID", "OPSID"),
															new ParamField("@EXECOFFICEID", "EXECOFFICEID")};
				// Sends one INSERT per row whatever the row's RowState, reusing the same
				// statement. If a row fails, the loop stops, and the rows before it have already
				// been sent.
				foreach (DataRow drEach in entityData.Tables["S_OPS_OFFICE"].Rows)
				{
					data.ExecuteNonQuery(drEach, objSqlStr);
				}
			}
			catch(Exception ex)
			{
				throw(new LogonException(ex.Message,ex));
			}
		}
		/// <summary>
		/// 更新手术科室对照
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{

				SqlStruct objSqlStr = new SqlStruct();

				// Only rows changed since the last AcceptChanges are visited, and each row's
				// RowState picks the statement. Rows in any other state fall to the default case
				// and are skipped.
				foreach (DataRow drEach in entityData.GetChanges().Tables["S_OPS_OFFICE"].Rows)
				{
					switch (drEach.RowState)
					{
						case DataRowState.Added:
							objSqlStr.SqlString ="INSERT INTO S_OPS_OFFICE (OPSID,EXECOFFICEID) values (@OPSID,@EXECOFFICEID)";
							objSqlStr.ParamFields = new ParamField[]{	new ParamField("@OPSID", "OPSID"),
																		new ParamField("@EXECOFFICEID", "EXECOFFICEID")};
							data.ExecuteNonQuery(drEach, objSqlStr);
							break;
						case DataRowState.Deleted:
							objSqlStr.SqlString ="DELETE from S_OPS_OFFICE WHERE OPSID=@OPSID AND EXECOFFICEID=@EXECOFFICEID";
							objSqlStr.ParamFields = new ParamField[]{	new ParamField("@OPSID", "OPSID"),
																		new ParamField("@EXECOFFICEID", "EXECOFFICEID")};

							// The current values of a deleted row cannot be read, so the row is
							// first rolled back to its original values for the WHERE parameters.
							// This acts on the copy returned by GetChanges, so the caller's row
							// stays deleted.
							drEach.RejectChanges();
							data.ExecuteNonQuery(drEach, objSqlStr);
							break;
						case DataRowState.Modified:
							objSqlStr.SqlString ="UPDATE S_OPS_OFFICE SET OPSID=@OPSID,EXECOFFICEID=@EXECOFFICEID WHERE OPSID=@_OPSID AND EXECOFFICEID=@_EXECOFFICEID";
							objSqlStr.ParamFields = new ParamField[]{	new ParamField("@OPSID", "OPSID"),
																		new ParamField("@EXECOFFICEID", "EXECOFFICEID"),
																		new ParamField("@_OPSID", "OPSID"),
																		new ParamField("@_EXECOFFICEID", "EXECOFFICEID")};
							data.ExecuteNonQuery(drEach, objSqlStr);
							break;
						default:
							break;
					}
				}

			}
			catch(Exception ex)
			{
				throw(new LogonException(ex.Message,ex));
			}


		}
		/// <summary>
		/// 删除手术科室对照
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct objSqlStr = new SqlStruct();

				// Removes one mapping per row, matched on both key columns. The table's rows must
				// not be in the Deleted state, since their current values cannot be read.
				objSqlStr.SqlString ="DELETE from S_OPS_OFFICE WHERE OPSID=@OPSID AND EXECOFFICEID=@EXECOFFICEID";
				objSqlStr.ParamFields = new ParamField[]{	new ParamField("@OPSID", "OPSID"),
															new ParamField("@EXECOFFICEID", "EXECOFFICEID")};
				foreach (DataRow drEach in entityData.Tables["S_OPS_OFFICE"].Rows)
				{
					data.ExecuteNonQuery(drEach, objSqlStr);
				}
			}
			catch(Exception ex)
			{
				throw(new LogonException(ex.Message,ex));
			}
		}
		/// <summary>
		/// 根据主键取手术科室对照
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct objSqlStruct = new SqlStruct();
				string strSQL = "";
				QueryParameterCollection qpc;

				OpsOfficeData objEntityInfo = new OpsOfficeData();

				strSQL = "SELECT S_OPS_OFFICE.OPSID,S_OPS_OFFICE.EXECOFFICEID from S_OPS_OFFICE WHERE OPSID=@OPSID AND EXECOFFICEID=@EXECOFFICEID";
				qpc = new QueryParameterCollection();
				qpc.Add("@OPSID",strKeyValue);
				qpc.Add("@EXECOFFICEID",strKeyValue);
				data.ExecuteDataset(strSQL,qpc,objEntityInfo, "S_OPS_OFFICE");
				return objEntityInfo;
			}
			catch(Exception ex)
			{
				throw(new LogonException(ex.Message,ex));
			}
		}

		/// <summary>
		/// 根据唯一主键取手术科室对照
		/// </summary>
		/// <param name="KeyValue">主键值（手术、执行科室）</param>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct objSqlStruct = new SqlStruct();
				string strSQL = "";
				QueryParameterCollection qpc;

				OpsOfficeData objEntityInfo = new OpsOfficeData();

				strSQL = "SELECT S_OPS_OFFICE.OPSID,S_OPS_OFFICE.EXECOFFICEID from S_OPS_OFFICE WHERE OPSID=@OPSID AND EXECOFFICEID=@EXECOFFICEID";

				qpc = new QueryParameterCollection();
				// KeyValue must hold at least two items: index 0 is the OPSID and index 1 is the
				// EXECOFFICEID. A shorter list throws, and the exception surfaces as a
				// LogonException.
				qpc.Add("@OPSID",KeyValue[0]);
				qpc.Add("@EXECOFFICEID",KeyValue[1]);

				data.ExecuteDataset(strSQL,qpc,objEntityInfo,"S_OPS_OFFICE");
				return objEntityInfo;
			}
			catch(Exception ex)
			{
				throw(new LogonException(ex.Message,ex));
			}
		}

		#endregion

		#region 取手术科室对照信息
		/// <summary>
		/// 根据科室读取手术科室对照信息
		/// </summary>
		/// <param name="EXECOFFICEID">科室ID</param>
		public DataSet FindAllByOfficeID(string EXECOFFICEID)
		{
			try
			{
				
				string strSQL="";
				OpsOfficeData objEntityInfo = new OpsOfficeData();
                // An empty office ID returns the mappings of every office. Any other value, null
                // included, takes the filtered branch. Both queries inner-join C_OPSCODE and
                // T_OFFICE, so a mapping with no matching operation code or office row is left
                // out. Each row carries the office name as EXECOFFICE and a constant CHECKITEM
                // column of 0.
                if (EXECOFFICEID != "")
                {
                    strSQL = @" SELECT C.OFFICE as EXECOFFICE,A.EXECOFFICEID,B.*,0 as CHECKITEM FROM S_OPS_OFFICE A,C_OPSCODE B, T_OFFICE C 
                                  WHERE A.EXECOFFICEID=@EXECOFFICEID AND A.OPSID = B.OPSID AND A.EXECOFFICEID=C.OFFICEID ";

                    QueryParameterCollection qpc = new QueryParameterCollection();
                    qpc.Add("@EXECOFFICEID", EXECOFFICEID);
                    data.ExecuteDataset(strSQL, qpc, objEntityInfo, "S_OPS_OFFICE");
                }
                else
                {
                    strSQL = @" SELECT C.OFFICE as EXECOFFICE,A.EXECOFFICEID,B.*,0 as CHECKITEM FROM S_OPS_OFFICE A,C_OPSCODE B, T_OFFICE C 
                                  WHERE A.OPSID = B.OPSID AND A.EXECOFFICEID=C.OFFICEID ";
                   
                    data.ExecuteDataset(strSQL, objEntityInfo, "S_OPS_OFFICE");
                }
               
				return objEntityInfo;
			}
			catch(Exception ex)
			{
				throw(new LogonException(ex.Message,ex));
			}
		}
		/// <summary>
		/// 读取执行科室信息
		/// </summary>
		public DataSet FindExeOffice()
		{
			try
			{
				
				string strSQL="";
				DataSet objEntityInfo = new DataSet();

				// DISTINCT yields one row per executing office that appears in at least one
				// mapping, with EXECOFFICEID renamed to OFFICEID. Offices without any mapping are
				// not returned.
				strSQL =@" SELECT distinct T_OFFICE.OFFICE ,S_OPS_OFFICE.EXECOFFICEID as OFFICEID FROM S_OPS_OFFICE, T_OFFICE
                               WHERE  S_OPS_OFFICE.EXECOFFICEID=T_OFFICE.OFFICEID";
					
					
					data.ExecuteDataset(strSQL,objEntityInfo,"S_OPS_OFFICE");
			
				return objEntityInfo;
			}
			catch(Exception ex)
			{
				throw(new LogonException(ex.Message,ex));
			}
		}
		#endregion

	}
}
