/*
 * Stores and loads rows of the CLINICOPERATIONNO table, where each OPERATIONID key holds a
 * CURRENTVALUE counter and a PREFIXMARKER. The insert, update and delete methods take a DataSet
 * whose CLINICOPERATIONNO table supplies the rows. Each row goes through the shared IDataAccess,
 * with a SqlStruct that binds parameters to column names. GetMaxSerialNo uses the same table as a
 * counter: it increments or creates the row for a key, then reads the new value back. Every data
 * method rethrows any failure as LogonException.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.ClinicDoctor;

namespace EntityDAO.His.ClinicDoctor
{
	public class ClinicOperationNoDAO : IEntityDAO
	{
		/// <summary>
		/// Database gateway used by every method. The parameterless constructor leaves it null, so
		/// data calls on such an instance fail and surface as LogonException.
		/// </summary>
		private IDataAccess data;
		public ClinicOperationNoDAO()
		{
		}
		public ClinicOperationNoDAO(IDataAccess data)
		{
			this.data = data;
		}
		#region 增加ClinicOperationNo数据信息
		/// <summary>
		/// Inserts every row of the CLINICOPERATIONNO table whatever its RowState. One SqlStruct
		/// serves all rows because the statement and parameter mapping never change.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct struuct=new SqlStruct();
				struuct.SqlString="INSERT INTO CLINICOPERATIONNO (OPERATIONID,CURRENTVALUE,PREFIXMARKER) values (@OPERATIONID,@CURRENTVALUE,@PREFIXMARKER)";
				struuct.ParamFields=new ParamField[]{
															new	ParamField("@OPERATIONID","OPERATIONID"),
															new	ParamField("@CURRENTVALUE","CURRENTVALUE"),
															new	ParamField("@PREFIXMARKER","PREFIXMARKER")};
				foreach(DataRow dr in entityData.Tables["CLINICOPERATIONNO"].Rows)
				{
					data.ExecuteNonQuery(dr,struuct);
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion

		#region 修改ClinicOperationNo数据信息
		/// <summary>
		/// Replays only pending changes: GetChanges yields the added, deleted and modified rows,
		/// and each row picks its own statement. With no pending changes GetChanges returns null,
		/// and the resulting failure is rethrown as LogonException.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{

				SqlStruct struuct=new SqlStruct();

				foreach(DataRow dr in entityData.GetChanges().Tables["CLINICOPERATIONNO"].Rows)
				{
					switch(dr.RowState)
					{
						case DataRowState.Added:
							struuct.SqlString="INSERT INTO CLINICOPERATIONNO (OPERATIONID,CURRENTVALUE,PREFIXMARKER) values (@OPERATIONID,@CURRENTVALUE,@PREFIXMARKER)";
							struuct.ParamFields=new ParamField[]{
																		new	ParamField("@OPERATIONID","OPERATIONID"),
																		new	ParamField("@CURRENTVALUE","CURRENTVALUE"),
																		new	ParamField("@PREFIXMARKER","PREFIXMARKER")};
							data.ExecuteNonQuery(dr,struuct);
							break;
						case DataRowState.Deleted:
							struuct.SqlString="DELETE CLINICOPERATIONNO WHERE OPERATIONID=@OPERATIONID";
							struuct.ParamFields=new ParamField[]{
																		new	ParamField("@OPERATIONID","OPERATIONID")};
							// A deleted row's current values cannot be read, so RejectChanges
							// restores its original values to supply OPERATIONID. It acts on the
							// GetChanges copy, not on the caller's DataSet.
							dr.RejectChanges();
							data.ExecuteNonQuery(dr,struuct);
							break;
						case DataRowState.Modified:
							struuct.SqlString="UPDATE CLINICOPERATIONNO SET CURRENTVALUE=@CURRENTVALUE,PREFIXMARKER=@PREFIXMARKER WHERE OPERATIONID=@OPERATIONID";
							struuct.ParamFields=new ParamField[]{
																		new	ParamField("@CURRENTVALUE","CURRENTVALUE"),
																		new	ParamField("@PREFIXMARKER","PREFIXMARKER"),
																		new	ParamField("@OPERATIONID","OPERATIONID")};
							data.ExecuteNonQuery(dr,struuct);
							break;
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion

		#region 删除ClinicOperationNo数据信息
		/// <summary>
		/// Deletes by OPERATIONID for every row in the table as given. It does not check RowState
		/// or whether any row was actually removed.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct struuct=new SqlStruct();
				struuct.SqlString="DELETE CLINICOPERATIONNO WHERE OPERATIONID=@OPERATIONID";
				struuct.ParamFields=new ParamField[]{
															new	ParamField("@OPERATIONID","OPERATIONID")};
				foreach(DataRow dr in entityData.Tables["CLINICOPERATIONNO"].Rows)
				{
					data.ExecuteNonQuery(dr,struuct);
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion

		#region 根据主键查找记录ClinicOperationNo数据信息
		/// <summary>
		/// Fills a new typed ClinicOperationNoData with the rows whose OPERATIONID equals the key.
		/// When nothing matches, the returned DataSet holds an empty table.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct struuct=new SqlStruct();
				string strSql="";
				QueryParameterCollection parameter;
				EntityData.His.ClinicDoctor.ClinicOperationNoData entityData=new ClinicOperationNoData();
				strSql="SELECT CLINICOPERATIONNO.OPERATIONID,CLINICOPERATIONNO.CURRENTVALUE,CLINICOPERATIONNO.PREFIXMARKER from CLINICOPERATIONNO WHERE OPERATIONID=@OPERATIONID";
				parameter=new QueryParameterCollection(1);
				
				parameter.Add("@OPERATIONID",strKeyValue);
				
				data.ExecuteDataset(strSql,parameter,entityData,"CLINICOPERATIONNO");
				return (entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct struuct=new SqlStruct();
				string strSql="";
				QueryParameterCollection parameter;
				EntityData.His.ClinicDoctor.ClinicOperationNoData entityData=new ClinicOperationNoData();
				strSql="SELECT CLINICOPERATIONNO.OPERATIONID,CLINICOPERATIONNO.CURRENTVALUE,CLINICOPERATIONNO.PREFIXMARKER from CLINICOPERATIONNO WHERE OPERATIONID=@OPERATIONID";
				parameter=new QueryParameterCollection(1);
				
				// Only the first element is used as the key. An empty list throws, and that is
				// rethrown as LogonException.
				parameter.Add("@OPERATIONID",KeyValue[0]);
				
				data.ExecuteDataset(strSql,parameter,entityData,"CLINICOPERATIONNO");
				return (entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion
		/// <summary>
		/// 获取流水号
		/// </summary>
		public string GetMaxSerialNo(string OperationMarkName)
		{
		
			try
			{
				/*********************************
				 *	业务逻辑提示:
				 *		1、先尝试对对应的OperationMark记录更新,如果有更新行则返回大于0
				 *		   否则插入一条新记录进入表格.
				 * ********************************/
				int UpdateNum=0;
				string strSql;
				QueryParameterCollection parameter=new QueryParameterCollection(1);
				strSql="UPDATE CLINICOPERATIONNO SET CURRENTVALUE=CURRENTVALUE+1 WHERE OPERATIONID=:OPERATIONMARK";
				parameter.Add(":OPERATIONMARK",(object)OperationMarkName);
				UpdateNum=data.ExecuteNonQuery(strSql,parameter);
				if(0==UpdateNum)//说明更新不到记录,向表格中插入一条新记录
				{
					// A new key starts at 1 with an empty prefix, so the first call for a key
					// returns "1" and the next call returns "2".
					strSql="INSERT INTO CLINICOPERATIONNO(OPERATIONID,CURRENTVALUE,PREFIXMARKER) VALUES(@OPERATIONMARK, 1,'')";
					data.ExecuteNonQuery(strSql,parameter);
				}
				strSql="SELECT CURRENTVALUE FROM CLINICOPERATIONNO WHERE OPERATIONID=:OPERATIONMARK";
				// The same one-entry parameter collection serves all three statements. The scalar
				// is converted to a string, so the caller gets the bare counter without the
				// prefix.
				string strMaxNo=(data.ExecuteScalar(strSql,parameter)).ToString();
				return strMaxNo;
			}
			catch (Exception ex)
			{
				throw new LogonException("获取最大序列号失败！原因：\r\n"+ex.Message,ex);
			}
		}
	}
}
