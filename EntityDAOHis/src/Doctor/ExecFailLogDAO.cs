/*
 * Saves and reads C_EXECFAILLOG rows, each picked out by INHOSID, CURRENTINHOSMARK and FROMTYPE
 * together. The write methods walk the C_EXECFAILLOG table of a DataSet and pass each row to the
 * injected IDataAccess with a SqlStruct. That SqlStruct holds the SQL and a list pairing each bind
 * name with the row column it reads. Zero affected rows count as a failure. The query methods bind
 * values into a QueryParameterCollection and fill a new DataSet through the same IDataAccess.
 * Every method rewraps any exception, its own failure exceptions included, as a LogonException
 * with the same message.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Doctor
{
	/// <summary>
	/// ExecFailLogDAO 的摘要说明。
	/// </summary>
	public class ExecFailLogDAO: IEntityDAO
	{
		/// <summary>
		/// Set only by the one-argument constructor; every statement and query runs through it.
		/// </summary>
		private IDataAccess data;

		/// <summary>
		/// Leaves data null, so each method then fails inside its try block and the caller gets a
		/// LogonException around the NullReferenceException.
		/// </summary>
		public ExecFailLogDAO() {}		
		public ExecFailLogDAO(IDataAccess data)
		{
			this.data=data;
		}
		
		
		#region 新增数据
		/// <summary>
		/// 新增数据
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				// The SQL and bindings are built once and reused for every row.
				SqlStruct sqlstruct = new SqlStruct();								
				sqlstruct.SqlString="INSERT INTO C_EXECFAILLOG (EXECDATE,INHOSID,CURRENTINHOSMARK,REASON,DIAGNOSEID,FROMTYPE) values (:EXECDATE,:INHOSID,:CURRENTINHOSMARK,:REASON,:DIAGNOSEID,:FROMTYPE)";
          
				sqlstruct.ParamFields = new ParamField[]{
															new ParamField(":EXECDATE","EXECDATE"),
															new ParamField(":INHOSID","INHOSID"),
															new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
															new ParamField(":REASON","REASON"),
															new ParamField(":DIAGNOSEID","DIAGNOSEID"),
															new ParamField(":FROMTYPE","FROMTYPE")};
				// Rows run one at a time in table order, whatever their RowState; the first
				// failure stops the loop, and rows already executed are not undone here.
				foreach(DataRow row in entityData.Tables["C_EXECFAILLOG"].Rows)
				{
          
   
					int retVal=data.ExecuteNonQuery(row,sqlstruct );
					// This throw is caught by the catch below and wrapped again, so the caller
					// sees a LogonException whose inner exception is this one.
					if (retVal==0) 	throw new LogonException("插入没有成功");
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}

		}
		#endregion
  
		#region 修改数据
		/// <summary>
		/// 修改数据
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlstruct = new SqlStruct();												
				// GetChanges returns a copy holding only the changed rows, so Unchanged rows are
				// skipped and changes made to the copy leave the caller's rows alone. When nothing
				// has changed it returns null and the call ends in a LogonException. Nothing here
				// accepts the changes, so the caller's set still reports them afterwards.
				foreach(DataRow row in entityData.GetChanges().Tables["C_EXECFAILLOG"].Rows)
				{
					switch (row.RowState)
					{
						case DataRowState.Added:
							sqlstruct.SqlString="INSERT INTO C_EXECFAILLOG (EXECDATE,INHOSID,CURRENTINHOSMARK,REASON,DIAGNOSEID,FROMTYPE) values (:EXECDATE,:INHOSID,:CURRENTINHOSMARK,:REASON,:DIAGNOSEID,:FROMTYPE)";
							sqlstruct.ParamFields = new ParamField[]{
																		new ParamField(":EXECDATE","EXECDATE"),
																		new ParamField(":INHOSID","INHOSID"),
																		new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
																		new ParamField(":REASON","REASON"),
																		new ParamField(":DIAGNOSEID","DIAGNOSEID"),
																		new ParamField(":FROMTYPE","FROMTYPE")};
							int retVal=data.ExecuteNonQuery(row,sqlstruct );
							if (retVal==0) 	throw new LogonException("插入没有成功");
							break;
						case DataRowState.Deleted:
							sqlstruct.SqlString="DELETE FROM C_EXECFAILLOG WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND FROMTYPE=:FROMTYPE";
							sqlstruct.ParamFields = new ParamField[]{
														  new ParamField(":INHOSID","INHOSID"),
														  new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
														  new ParamField(":FROMTYPE","FROMTYPE")};
							// A Deleted row's values cannot be read, so the copied row is restored
							// to its original values to give the DELETE its three key columns; the
							// caller's row stays deleted.
							row.RejectChanges();
							int retVal1=data.ExecuteNonQuery(row,sqlstruct );
							if (retVal1==0) throw new LogonException("删除没有成功");
							break;
						case DataRowState.Modified:
							// Only EXECDATE, REASON and DIAGNOSEID are written; the three key
							// columns just locate the row, so edits to them are not stored by this
							// statement.
							sqlstruct.SqlString="UPDATE C_EXECFAILLOG SET EXECDATE=:EXECDATE,REASON=:REASON,DIAGNOSEID=:DIAGNOSEID WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND FROMTYPE=:FROMTYPE";
							sqlstruct.ParamFields = new ParamField[]{
																		new ParamField(":EXECDATE","EXECDATE"),
																		new ParamField(":REASON","REASON"),
																		new ParamField(":DIAGNOSEID","DIAGNOSEID"),
																		new ParamField(":INHOSID","INHOSID"),
																		new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
																		new ParamField(":FROMTYPE","FROMTYPE")};
							int retVal2=data.ExecuteNonQuery(row,sqlstruct );
							if (retVal2==0) throw new LogonException("更新没有成功");
							break;
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}

		}
		#endregion
  
		#region 删除数据
		/// <summary>
		/// 删除数据
		/// </summary>
		/// <param name="entityData"></param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlstruct = new SqlStruct();						
				// A key that matches no database row throws "删除没有成功" and stops the loop.
				sqlstruct.SqlString="DELETE FROM C_EXECFAILLOG WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND FROMTYPE=:FROMTYPE";
						sqlstruct.ParamFields = new ParamField[]{
																	new ParamField(":INHOSID","INHOSID"),
																	new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
																	new ParamField(":FROMTYPE","FROMTYPE")};
											
				foreach(DataRow row in entityData.Tables["C_EXECFAILLOG"].Rows)
				{
					int retVal=data.ExecuteNonQuery(row,sqlstruct );
					if (retVal==0) throw new LogonException("删除没有成功");
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}

		}
		#endregion

		#region 获取单个实体
		/// <summary>
		/// 获取单个实体
		/// </summary>
		/// <param name="strKeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(object  strKeyValue) 
		{
			try
			{
				SqlStruct sqlstruct = new SqlStruct();
				string sql="";
				QueryParameterCollection param;
				EntityData.His.Doctor.ExecFailLogData execFailLogData = new EntityData.His.Doctor.ExecFailLogData(); 
            
				sql="SELECT C_EXECFAILLOG.EXECDATE,C_EXECFAILLOG.INHOSID,C_EXECFAILLOG.CURRENTINHOSMARK,C_EXECFAILLOG.REASON,C_EXECFAILLOG.DIAGNOSEID,C_EXECFAILLOG.FROMTYPE from C_EXECFAILLOG WHERE INHOSID=:INHOSID";
				param = new QueryParameterCollection(1);
				// The single value is the stay id; every log row for that INHOSID is returned.
				param.Add(":INHOSID",strKeyValue);
				
				// The method always returns this new instance, so a key with no match gives a set
				// without rows, not null.
				data.ExecuteDataset(sql,param,execFailLogData, "C_EXECFAILLOG");			
				return execFailLogData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion

		#region 获取单个实体
		/// <summary>
		/// 获取单个实体
		/// </summary>
		/// <param name="KeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue) 
		{
			try
			{
				SqlStruct sqlstruct = new SqlStruct();
				string sql="";
				QueryParameterCollection param;
				EntityData.His.Doctor.ExecFailLogData execFailLogData = new EntityData.His.Doctor.ExecFailLogData(); 
            
				sql="SELECT C_EXECFAILLOG.EXECDATE,C_EXECFAILLOG.INHOSID,C_EXECFAILLOG.CURRENTINHOSMARK,C_EXECFAILLOG.REASON,C_EXECFAILLOG.DIAGNOSEID,C_EXECFAILLOG.FROMTYPE from C_EXECFAILLOG WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND FROMTYPE=:FROMTYPE";
				param = new QueryParameterCollection(3);
				// The list must hold INHOSID, CURRENTINHOSMARK and FROMTYPE in that order; fewer
				// than three items throws ArgumentOutOfRangeException, which is wrapped as a
				// LogonException.
				param.Add(":INHOSID",KeyValue[0]);
				// Convert.ToInt32 accepts a string or another numeric type: a list ("X", "2", "Y")
				// binds CURRENTINHOSMARK to 2, while a non-numeric string throws FormatException.
				param.Add(":CURRENTINHOSMARK",Convert.ToInt32(KeyValue[1]));
				param.Add(":FROMTYPE",KeyValue[2]);
				
				data.ExecuteDataset(sql,param,execFailLogData, "C_EXECFAILLOG");
				return execFailLogData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion

		#region 是否存在相同记录
		/// <summary>
		/// Returns nothing: it looks the key up and deletes the record when it exists; with no
		/// match it leaves the table unchanged.
		/// </summary>
		public void IsHaveRecord(string INHOSID, int CURRENTINHOSMARK, string FROMTYPE)
		{
			try
			{
				SqlStruct sqlstruct = new SqlStruct();
				string sql="";
				string sql2="";
				QueryParameterCollection param;
				EntityData.His.Doctor.ExecFailLogData execFailLogData = new EntityData.His.Doctor.ExecFailLogData(); 
            
				sql="SELECT C_EXECFAILLOG.EXECDATE,C_EXECFAILLOG.INHOSID,C_EXECFAILLOG.CURRENTINHOSMARK,C_EXECFAILLOG.REASON,C_EXECFAILLOG.DIAGNOSEID,C_EXECFAILLOG.FROMTYPE from C_EXECFAILLOG WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND FROMTYPE=:FROMTYPE";
				sql2="DELETE from C_EXECFAILLOG where INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND FROMTYPE=:FROMTYPE";
				param = new QueryParameterCollection(3);
				param.Add(":INHOSID",INHOSID);
				param.Add(":CURRENTINHOSMARK",Convert.ToInt32(CURRENTINHOSMARK));
				param.Add(":FROMTYPE",FROMTYPE);
				
				data.ExecuteDataset(sql,param,execFailLogData, "C_EXECFAILLOG");
				// The count is read from Tables[0], so this depends on C_EXECFAILLOG being the
				// first table of ExecFailLogData.
				if (execFailLogData.Tables[0].Rows.Count!=0)
				{
					// Reusing the same parameters makes the DELETE address exactly the key that
					// the SELECT found.
					int retVal=data.ExecuteNonQuery(sql2,param);					
					if (retVal==0) throw new LogonException("删除没有成功");
				}				
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion
		#region
		public System.Data.DataSet FindAllByOfficeID(string officeID, string fromType)
		{
			try
			{
				string sql="";
				QueryParameterCollection param;
				DataSet ds = new DataSet();
				// Inner joins to H_INHOS_RECORD (on INHOSID and CURRENTINHOSMARK) and
				// T_PATIENT_INFO (on DIAGNOSEID) add bed, balance and patient name. Log rows with
				// no matching record or patient are left out. The office filter is applied to
				// H_INHOS_RECORD.INHOSOFFICEID.
				sql="SELECT C_EXECFAILLOG.EXECDATE,C_EXECFAILLOG.INHOSID,C_EXECFAILLOG.CURRENTINHOSMARK,C_EXECFAILLOG.REASON,C_EXECFAILLOG.DIAGNOSEID,C_EXECFAILLOG.FROMTYPE,H_INHOS_RECORD.OFFICEBEDID ,H_INHOS_RECORD.BALANCEMONEY,T_PATIENT_INFO.PATIENTNAME from C_EXECFAILLOG, H_INHOS_RECORD,T_PATIENT_INFO WHERE H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID and C_EXECFAILLOG.INHOSID=H_INHOS_RECORD.INHOSID AND C_EXECFAILLOG.CURRENTINHOSMARK=H_INHOS_RECORD.CURRENTINHOSMARK AND C_EXECFAILLOG.FROMTYPE=:FROMTYPE and H_INHOS_RECORD.INHOSOFFICEID=:OFFICEID";
				param=new QueryParameterCollection(2);
				param.Add(":OFFICEID",officeID);
				param.Add(":FROMTYPE",fromType);
				data.ExecuteDataset( sql,param,ds,"C_EXECFAILLOG");
				return ds;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}		
		}
		#endregion
	}
}
