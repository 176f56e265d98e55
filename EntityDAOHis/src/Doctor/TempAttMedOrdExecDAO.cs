/*
 * Saves and reads C_TEMPATTMEDORDEXEC rows, each picked out by PARENTNO, ATTACHNO, EXECTIMES,
 * INHOSID and CURRENTINHOSMARK together. The DataSet-based write methods pass each row of the
 * C_TEMPATTMEDORDEXEC table to the injected IDataAccess with a SqlStruct and treat zero affected
 * rows as failure. updateEntity chooses INSERT, DELETE or UPDATE from each row's RowState. The
 * three-argument deleteEntity and FindByDetailAccountID work on INHOSID, CURRENTINHOSMARK and
 * DETAILACCOUNTID instead of the full key. FindAttExecInfoForInvalid joins execution rows with
 * their order and its executing office. Every method rethrows any exception as a LogonException
 * carrying the same message.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Doctor
{
	/// <summary>
	/// TempAttMedOrdExecDAO 的摘要说明。
	/// </summary>
	public class TempAttMedOrdExecDAO: IEntityDAO
	{
		/// <summary>
		/// Set only by the one-argument constructor; every statement and query goes through it.
		/// </summary>
		private IDataAccess data;

		/// <summary>
		/// With this constructor data stays null, so each method fails inside its try block and
		/// throws a LogonException around the NullReferenceException.
		/// </summary>
		public TempAttMedOrdExecDAO() {}		
		public TempAttMedOrdExecDAO(IDataAccess data)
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
				SqlStruct sqlstruct = new SqlStruct();								
				// Eleven columns are written, INVALIDMARK included, each read from the row column
				// named beside it in ParamFields.
				sqlstruct.SqlString="INSERT INTO C_TEMPATTMEDORDEXEC (PARENTNO,ATTACHNO,DETAILACCOUNTID,EXECTYPE,EXECDATE,EXECTIMES,INHOSID,CURRENTINHOSMARK,OPERATORID,DIAGNOSEID,INVALIDMARK) values (:PARENTNO,:ATTACHNO,:DETAILACCOUNTID,:EXECTYPE,:EXECDATE,:EXECTIMES,:INHOSID,:CURRENTINHOSMARK,:OPERATORID,:DIAGNOSEID,:INVALIDMARK)";
          
				sqlstruct.ParamFields = new ParamField[]{
															new ParamField(":PARENTNO","PARENTNO"),
															new ParamField(":ATTACHNO","ATTACHNO"),
															new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
															new ParamField(":EXECTYPE","EXECTYPE"),
															new ParamField(":EXECDATE","EXECDATE"),
															new ParamField(":EXECTIMES","EXECTIMES"),
															new ParamField(":INHOSID","INHOSID"),
															new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
															new ParamField(":OPERATORID","OPERATORID"),
															new ParamField(":DIAGNOSEID","DIAGNOSEID"),
															new ParamField(":INVALIDMARK","INVALIDMARK")};
				// Rows are inserted in table order, whatever their RowState; the first failure
				// stops the loop, and rows already sent are not undone here.
				foreach(DataRow row in entityData.Tables["C_TEMPATTMEDORDEXEC"].Rows)
				{
          
					int retVal=data.ExecuteNonQuery(row,sqlstruct );
					// Thrown inside the try, so the catch below wraps it once more before it
					// reaches the caller.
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
				// The GetChanges copy holds only Added, Deleted and Modified rows; when nothing
				// has changed it returns null and the call ends in a LogonException. Nothing here
				// accepts the changes, so the caller's set keeps them pending.
				foreach(DataRow row in entityData.GetChanges().Tables["C_TEMPATTMEDORDEXEC"].Rows)
				{
					switch (row.RowState)
					{
						case DataRowState.Added:
							sqlstruct.SqlString="INSERT INTO C_TEMPATTMEDORDEXEC (PARENTNO,ATTACHNO,DETAILACCOUNTID,EXECTYPE,EXECDATE,EXECTIMES,INHOSID,CURRENTINHOSMARK,OPERATORID,DIAGNOSEID,INVALIDMARK) values (:PARENTNO,:ATTACHNO,:DETAILACCOUNTID,:EXECTYPE,:EXECDATE,:EXECTIMES,:INHOSID,:CURRENTINHOSMARK,:OPERATORID,:DIAGNOSEID,:INVALIDMARK)";
							sqlstruct.ParamFields = new ParamField[]{
																		new ParamField(":PARENTNO","PARENTNO"),
																		new ParamField(":ATTACHNO","ATTACHNO"),
																		new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
																		new ParamField(":EXECTYPE","EXECTYPE"),
																		new ParamField(":EXECDATE","EXECDATE"),
																		new ParamField(":EXECTIMES","EXECTIMES"),
																		new ParamField(":INHOSID","INHOSID"),
																		new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
																		new ParamField(":OPERATORID","OPERATORID"),
																		new ParamField(":DIAGNOSEID","DIAGNOSEID"),
																		new ParamField(":INVALIDMARK","INVALIDMARK")};
							int retVal=data.ExecuteNonQuery(row,sqlstruct );
							if (retVal==0) 	throw new LogonException("插入没有成功");
							break;
						case DataRowState.Deleted:
							// Deletes by the full five-column key, as deleteEntity(DataSet) does.
							sqlstruct.SqlString="DELETE FROM C_TEMPATTMEDORDEXEC WHERE PARENTNO=:PARENTNO AND ATTACHNO=:ATTACHNO AND EXECTIMES=:EXECTIMES AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
							sqlstruct.ParamFields = new ParamField[]{
														  new ParamField(":PARENTNO","PARENTNO"),
														  new ParamField(":ATTACHNO","ATTACHNO"),
														  new ParamField(":EXECTIMES","EXECTIMES"),
														  new ParamField(":INHOSID","INHOSID"),
														  new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK")};
							// A Deleted row's values cannot be read, so the copied row is restored
							// to its original values to give the DELETE its key columns; the
							// caller's row stays deleted.
							row.RejectChanges();
							int retVal1=data.ExecuteNonQuery(row,sqlstruct );
							if (retVal1==0) throw new LogonException("删除没有成功");
							break;
						case DataRowState.Modified:
							// The five key columns only locate the row; DETAILACCOUNTID, EXECTYPE,
							// EXECDATE, OPERATORID, DIAGNOSEID and INVALIDMARK are the only
							// columns this statement writes.
							sqlstruct.SqlString="UPDATE C_TEMPATTMEDORDEXEC SET DETAILACCOUNTID=:DETAILACCOUNTID,EXECTYPE=:EXECTYPE,EXECDATE=:EXECDATE,OPERATORID=:OPERATORID,DIAGNOSEID=:DIAGNOSEID,INVALIDMARK=:INVALIDMARK WHERE PARENTNO=:PARENTNO AND ATTACHNO=:ATTACHNO AND EXECTIMES=:EXECTIMES AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
							sqlstruct.ParamFields = new ParamField[]{
																		new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
																		new ParamField(":EXECTYPE","EXECTYPE"),
																		new ParamField(":EXECDATE","EXECDATE"),
																		new ParamField(":OPERATORID","OPERATORID"),
																		new ParamField(":DIAGNOSEID","DIAGNOSEID"),
																		new ParamField(":PARENTNO","PARENTNO"),
						
																		new ParamField(":ATTACHNO","ATTACHNO"),
																		new ParamField(":EXECTIMES","EXECTIMES"),
																		new ParamField(":INHOSID","INHOSID"),
																		new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
																		new ParamField(":INVALIDMARK","INVALIDMARK")};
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
				sqlstruct.SqlString="DELETE FROM C_TEMPATTMEDORDEXEC WHERE PARENTNO=:PARENTNO AND ATTACHNO=:ATTACHNO AND EXECTIMES=:EXECTIMES AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
						sqlstruct.ParamFields = new ParamField[]{
																	new ParamField(":PARENTNO","PARENTNO"),
																	new ParamField(":ATTACHNO","ATTACHNO"),
																	new ParamField(":EXECTIMES","EXECTIMES"),
																	new ParamField(":INHOSID","INHOSID"),
																	new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK")};
											
				// Every row supplies a key, whatever its RowState; a key with no matching database
				// row throws "删除没有成功" and stops the loop.
				foreach(DataRow row in entityData.Tables["C_TEMPATTMEDORDEXEC"].Rows)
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

		#region
		/// <summary>
		/// Unlike the DataSet overload, this deletes by INHOSID, CURRENTINHOSMARK and
		/// DETAILACCOUNTID, so one call can remove several execution rows. It throws when none
		/// match.
		/// </summary>
		public void deleteEntity(string inhosid, int currentinhosmark, string detailaccountid)
		{
			try
			{
				string sql="DELETE FROM C_TEMPATTMEDORDEXEC WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND DETAILACCOUNTID=:DETAILACCOUNTID";
				QueryParameterCollection param = new QueryParameterCollection(3);
				param.Add(":INHOSID",inhosid);
				param.Add(":CURRENTINHOSMARK",currentinhosmark);
				param.Add(":DETAILACCOUNTID",detailaccountid);
				int retVal = data.ExecuteNonQuery(sql,param);
				if (retVal==0) throw new LogonException("删除没有成功");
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
				EntityData.His.Doctor.TempAttMedOrdExecData tempassayExecData = new EntityData.His.Doctor.TempAttMedOrdExecData(); 
            
				sql="SELECT C_TEMPATTMEDORDEXEC.PARENTNO,C_TEMPATTMEDORDEXEC.ATTACHNO,C_TEMPATTMEDORDEXEC.DETAILACCOUNTID,C_TEMPATTMEDORDEXEC.EXECTYPE,C_TEMPATTMEDORDEXEC.EXECDATE,C_TEMPATTMEDORDEXEC.EXECTIMES,C_TEMPATTMEDORDEXEC.INHOSID,C_TEMPATTMEDORDEXEC.CURRENTINHOSMARK,C_TEMPATTMEDORDEXEC.OPERATORID,C_TEMPATTMEDORDEXEC.DIAGNOSEID from C_TEMPATTMEDORDEXEC WHERE PARENTNO=:PARENTNO AND ATTACHNO=:ATTACHNO AND EXECTIMES=:EXECTIMES AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
				param = new QueryParameterCollection(5);
				param.Add(":PARENTNO",strKeyValue);
				param.Add(":ATTACHNO",strKeyValue);
				param.Add(":EXECTIMES",strKeyValue);
				param.Add(":INHOSID",strKeyValue);
				param.Add(":CURRENTINHOSMARK",strKeyValue);
				
				data.ExecuteDataset(sql,param,tempassayExecData, "C_TEMPATTMEDORDEXEC");			
				return tempassayExecData;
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
				EntityData.His.Doctor.TempAttMedOrdExecData tempassayExecData = new EntityData.His.Doctor.TempAttMedOrdExecData(); 
            
				// INVALIDMARK is not among the selected columns; FindByDetailAccountID, which
				// selects every column, is the read that returns it.
				sql="SELECT C_TEMPATTMEDORDEXEC.PARENTNO,C_TEMPATTMEDORDEXEC.ATTACHNO,C_TEMPATTMEDORDEXEC.DETAILACCOUNTID,C_TEMPATTMEDORDEXEC.EXECTYPE,C_TEMPATTMEDORDEXEC.EXECDATE,C_TEMPATTMEDORDEXEC.EXECTIMES,C_TEMPATTMEDORDEXEC.INHOSID,C_TEMPATTMEDORDEXEC.CURRENTINHOSMARK,C_TEMPATTMEDORDEXEC.OPERATORID,C_TEMPATTMEDORDEXEC.DIAGNOSEID from C_TEMPATTMEDORDEXEC WHERE PARENTNO=:PARENTNO AND ATTACHNO=:ATTACHNO AND EXECTIMES=:EXECTIMES AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
				param = new QueryParameterCollection(5);
				// The list must hold PARENTNO, ATTACHNO, EXECTIMES, INHOSID and CURRENTINHOSMARK
				// in that order, bound as given with no conversion. Fewer than five items throws
				// ArgumentOutOfRangeException, which is wrapped as a LogonException.
				param.Add(":PARENTNO",KeyValue[0]);
				param.Add(":ATTACHNO",KeyValue[1]);
				param.Add(":EXECTIMES",KeyValue[2]);
				param.Add(":INHOSID",KeyValue[3]);
				param.Add(":CURRENTINHOSMARK",KeyValue[4]);
				
				data.ExecuteDataset(sql,param,tempassayExecData, "C_TEMPATTMEDORDEXEC");
				return tempassayExecData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion

		#region
		/// <summary>
		/// Returns every row sharing the three values, which is the same set the three-argument
		/// deleteEntity removes. The rows come back in a plain DataSet holding all columns of the
		/// table.
		/// </summary>
		public DataSet FindByDetailAccountID(string inhosid, int currentinhosmark, string detailaccountid)
		{
			try
			{
				DataSet ds=new DataSet();
				string sql = "SELECT * FROM C_TEMPATTMEDORDEXEC WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND DETAILACCOUNTID=:DETAILACCOUNTID";
				QueryParameterCollection param = new QueryParameterCollection(3);
				param.Add(":INHOSID",inhosid);
				param.Add(":CURRENTINHOSMARK",currentinhosmark);
				param.Add(":DETAILACCOUNTID",detailaccountid);
				data.ExecuteDataset(sql,param,ds,"C_TEMPATTMEDORDEXEC");
				return ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}		
		}
		#endregion		

		
		#region 损毁时查询医嘱执行信息
		/// <summary>
		/// 毁损时查询该医嘱执行信息
		/// </summary>
		/// <param name="inhosID"></param>
		/// <param name="currentMark"></param>
		/// <param name="parentNO"></param>
		/// <param name="childNO"></param>
		/// <returns></returns>
		public DataSet FindAttExecInfoForInvalid(string inhosID, int currentMark, int parentNO, int childNO)
		{
			try
			{
				SqlStruct sqlstruct = new SqlStruct();
				string sql="";
				QueryParameterCollection param = new QueryParameterCollection(4);
				EntityData.His.Doctor.TempAttMedOrdExecData dataSet = new EntityData.His.Doctor.TempAttMedOrdExecData(); 

				// Z is the execution table: each matching Z row comes back joined with its order
				// in C_TEMPATTMEDORD, matched on INHOSID, CURRENTINHOSMARK, PARENTNO and ATTACHNO.
				// The executing office's name comes back as EXECOFFICENAME. Inner joins drop
				// execution rows whose order or office is missing. EXECTIMES is not filtered, so
				// an order with several execution rows yields several result rows.
				sql = " SELECT Z.EXECDATE,Z.EXECTIMES,Z.EXECTYPE,Z.DETAILACCOUNTID,C_TEMPATTMEDORD.*,T_OFFICE.OFFICE AS EXECOFFICENAME " 
					+ " FROM C_TEMPATTMEDORD,T_OFFICE,C_TEMPATTMEDORDEXEC Z "
					+ " WHERE "
					+ " C_TEMPATTMEDORD.EXECOFFICEID=T_OFFICE.OFFICEID " 
					+ " AND C_TEMPATTMEDORD.INHOSID = Z.INHOSID AND C_TEMPATTMEDORD.CURRENTINHOSMARK=Z.CURRENTINHOSMARK "
					+ " AND C_TEMPATTMEDORD.PARENTNO = Z.PARENTNO AND C_TEMPATTMEDORD.ATTACHNO=Z.ATTACHNO " 
					+ " AND Z.INHOSID=:INHOSID AND Z.CURRENTINHOSMARK=:CURRENTINHOSMARK "
					+ " AND Z.PARENTNO=:PARENTNO AND Z.ATTACHNO=:ATTACHNO ";

				param.Add(":INHOSID",inhosID);
				param.Add(":CURRENTINHOSMARK",currentMark);
				// The filter goes down to PARENTNO and ATTACHNO, so only the one attached order
				// is returned.
				param.Add(":PARENTNO",parentNO);
				// childNO is matched against ATTACHNO.
				param.Add(":ATTACHNO",childNO);
				
				// The result carries every C_TEMPATTMEDORD column as well, yet it is loaded under
				// the name C_TEMPATTMEDORDEXEC in a TempAttMedOrdExecData.
				data.ExecuteDataset(sql,param,dataSet, "C_TEMPATTMEDORDEXEC");
				return dataSet;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion

		


	}
}
