/*
 * Reads and writes rows of H_CONTRACTOR_BED through the IDataAccess given to the constructor,
 * using colon-prefixed named parameters. The write methods walk the rows of a DataSet table named
 * H_CONTRACTOR_BED, bind each row's columns to the statement and treat zero affected rows as
 * failure. The query methods fill typed or plain DataSets. MARK separates open records (0), which
 * the inpatient-number and office queries return, from records that updateMarkByCid has set to 1.
 * Every failure reaches the caller as a LogonException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.Inpatient;


namespace EntityDAO.His.Inpatient
{
	/// <summary>
	/// ContractorBedDAO 的摘要说明。
	/// </summary>
	public class ContractorBedDAO:IEntityDAO
	{
		#region Constructor
		/// <summary>
		/// Only the parameterized constructor sets this field. With the parameterless constructor
		/// it stays null, and every method then throws an exception that is wrapped below.
		/// </summary>
		private IDataAccess data;

		public ContractorBedDAO()
		{
		}

		public ContractorBedDAO(IDataAccess data)
		{
			this.data = data;
		}
		#endregion
		#region 接口：IEntityDAO
		public void insertEntity(DataSet entityData)
		{			
			try
			{
				SqlStruct sql = new SqlStruct();
				sql.SqlString = "INSERT INTO H_CONTRACTOR_BED (CID,INHOSID,BEDID,OFFICEID,OPERATORDATE,OPERATORID,MARK,CONTRACTORTIME) " + 
					"values (:CID,:INHOSID,:BEDID,:OFFICEID,:OPERATORDATE,:OPERATORID,:MARK,:CONTRACTORTIME)";			
				// Each ParamField pairs a placeholder in the statement with the DataRow column of
				// the same name, and that column's value is bound for each row.
				ParamField[] param = new ParamField[8];
				param[0] = new ParamField(":CID","CID");
				param[1] = new ParamField(":INHOSID","INHOSID");
				param[2] = new ParamField(":BEDID","BEDID");
				param[3] = new ParamField(":OFFICEID","OFFICEID");
				param[4] = new ParamField(":OPERATORDATE","OPERATORDATE");
				param[5] = new ParamField(":OPERATORID","OPERATORID");
				param[6] = new ParamField(":MARK","MARK");
				param[7] = new ParamField(":CONTRACTORTIME","CONTRACTORTIME");
				sql.ParamFields = param;

				int intByRefAffected;
				// A row that affects zero records stops the loop, and the rows before it have
				// already been executed.
				foreach(DataRow row in entityData.Tables["H_CONTRACTOR_BED"].Rows)
				{
					intByRefAffected = data.ExecuteNonQuery(row,sql);
					if(intByRefAffected == 0)
					{
						// The catch below wraps this exception again, so callers get a
						// LogonException whose inner exception is this one.
						throw new LogonException("数据插入失败!");
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
				int res = 0;
				SqlStruct sql = new SqlStruct();
				ParamField[] param;
				// GetChanges returns a copy that holds only added, modified and deleted rows, so
				// unchanged rows are skipped. With no pending changes it returns null, and the
				// resulting exception is wrapped below. Row states in the caller's DataSet are not
				// accepted here.
				foreach(DataRow row in entityData.GetChanges().Tables["H_CONTRACTOR_BED"].Rows)
				{
					// The same SqlStruct is reused for every row, so each case sets both SqlString
					// and ParamFields before it executes.
					switch(row.RowState)
					{
						case DataRowState.Added:
							sql.SqlString = "INSERT INTO H_CONTRACTOR_BED (INHOSID,BEDID,OFFICEID,OPERATORDATE,OPERATORID,MARK,CONTRACTORTIME) " + 
								"values (:INHOSID,:BEDID,:OFFICEID,:OPERATORDATE,:OPERATORID,:MARK,:CONTRACTORTIME)";			
							param = new ParamField[8];
							param[0] = new ParamField(":CID","CID");
							param[1] = new ParamField(":INHOSID","INHOSID");
							param[2] = new ParamField(":BEDID","BEDID");
							param[3] = new ParamField(":OFFICEID","OFFICEID");
							param[4] = new ParamField(":OPERATORDATE","OPERATORDATE");
							param[5] = new ParamField(":OPERATORID","OPERATORID");
							param[6] = new ParamField(":MARK","MARK");
							param[7] = new ParamField(":CONTRACTORTIME","CONTRACTORTIME");
							sql.ParamFields = param;

							res = data.ExecuteNonQuery(row,sql);
							if(res == 0)
							{
								throw new LogonException("数据插入失败!");
							}
							break;
						case DataRowState.Deleted:
							sql.SqlString ="DELETE FROM H_CONTRACTOR_BED WHERE CID=:CID";
							param = new ParamField[1];
							param[0] = new ParamField(":CID","CID");
							sql.ParamFields = param;
							// The current values of a Deleted row cannot be read. Rejecting
							// changes on this copy restores the original values, so CID can be
							// bound.
							row.RejectChanges();
							res = data.ExecuteNonQuery(row,sql);
							if(res == 0)
							{
								throw new LogonException("数据删除失败!");
							}
							break;
						case DataRowState.Modified:
							sql.SqlString = "UPDATE H_CONTRACTOR_BED SET INHOSID=:INHOSID,BEDID=:BEDID," + 
								"OFFICEID=:OFFICEID,MARK=:MARK,OPERATORID=:OPERATORID,OPERATORDATE=:OPERATORDATE," + 
								"CONTRACTORTIME=:CONTRACTORTIME WHERE CID=:CID";			
							param = new ParamField[8];
							param[0] = new ParamField(":CID","CID");
							param[1] = new ParamField(":INHOSID","INHOSID");
							param[2] = new ParamField(":BEDID","BEDID");
							param[3] = new ParamField(":OFFICEID","OFFICEID");
							param[4] = new ParamField(":OPERATORDATE","OPERATORDATE");
							param[5] = new ParamField(":OPERATORID","OPERATORID");
							param[6] = new ParamField(":MARK","MARK");
							param[7] = new ParamField(":CONTRACTORTIME","CONTRACTORTIME");
							sql.ParamFields = param;
							res = data.ExecuteNonQuery(row,sql);
							if(res == 0)
							{
								throw new LogonException("数据更新失败!");
							}
							break;
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public void deleteEntity(DataSet entityData)
		{			
			try
			{
				SqlStruct sql = new SqlStruct();
				sql.SqlString = "DELETE FROM H_CONTRACTOR_BED WHERE CID=:CID";			
				ParamField[] param = new ParamField[1];
				param[0] = new ParamField(":CID","CID");
				sql.ParamFields = param;

				int intByRefAffected;
				foreach(DataRow row in entityData.Tables["H_CONTRACTOR_BED"].Rows)
				{
					intByRefAffected = data.ExecuteNonQuery(row,sql);
					if(intByRefAffected == 0)
					{
						throw new LogonException("数据删除失败!");
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// The key is bound directly to :CID. The result is a CautionerData set whose
		/// H_CONTRACTOR_BED table holds the rows with a matching CID.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sql = new SqlStruct();
				string strSql = "";
				QueryParameterCollection parameters;
				CautionerData dtSet=new CautionerData();
				strSql = "SELECT CID,INHOSID,BEDID,OFFICEID,OPERATORDATE,OPERATORID,MARK,CONTRACTORTIME FROM H_CONTRACTOR_BED WHERE CID =:CID";
				parameters = new QueryParameterCollection(1);
				parameters.Add(":CID",strKeyValue);
				data.ExecuteDataset(strSql,parameters,(DataSet)dtSet,"H_CONTRACTOR_BED");
				return dtSet;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据住院号查询未处理的包床记录
		/// </summary>
		/// <param name="InHosID"></param>
		/// <returns></returns>
		public DataSet GetRollFeeByInHosID(string InHosID)
		{
			try
			{
				ContractorBedData dtSet = new ContractorBedData();
				// MARK = 0 keeps only the records that updateMarkByCid has not yet set to 1.
				string strSql = "SELECT * FROM H_CONTRACTOR_BED " + 
					"\tWHERE INHOSID = :INHOSID AND MARK = 0";
				QueryParameterCollection parameters = new QueryParameterCollection(1);
				parameters.Add(":INHOSID",(object)InHosID);
				data.ExecuteDataset(strSql,parameters,(DataSet)dtSet,"H_CONTRACTOR_BED");
				return dtSet;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 根据Cid查询HContractorBed,修改mark为1
		/// </summary>
		/// <param name="Cid"></param>
		public void updateMarkByCid(string Cid)
		{
			
			try
			{
				string strSql =" UPDATE H_CONTRACTOR_BED SET MARK = 1 " + 
					"WHERE CID = :CID";
				
				QueryParameterCollection parameters = new QueryParameterCollection(1);
				parameters.Add(":CID",(object)Cid);
				// The affected-row count is not checked, so a CID that matches no row completes
				// without error.
				data.ExecuteNonQuery(strSql, parameters);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 根据科室ID查询包床记录
		/// </summary>
		/// <param name="officeid"></param>
		/// <returns></returns>
		public DataSet FindByInOfficeID(string officeid)
		{
			try
			{
				string strSql = "";
				QueryParameterCollection parameters;
				DataSet ds = new DataSet();
				// Joins to H_INHOS_RECORD on INHOSID and then to T_PATIENT_INFO on DIAGNOSEID, so
				// a bed record with no matching inpatient and patient rows is left out.
				strSql="SELECT H_CONTRACTOR_BED.*,T_PATIENT_INFO.* from H_CONTRACTOR_BED ,H_INHOS_RECORD,T_PATIENT_INFO WHERE H_CONTRACTOR_BED.INHOSID=H_INHOS_RECORD.INHOSID and H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID"
					+" and H_CONTRACTOR_BED.OFFICEID=:OFFICEID"
					+" AND H_CONTRACTOR_BED.MARK = 0";
				parameters = new QueryParameterCollection(1);
				parameters.Add(":OFFICEID",(object)officeid);
				// The joined rows go into a table named H_FOREGIFT_DETAIL in the returned plain
				// DataSet.
				data.ExecuteDataset(strSql,parameters,ds,"H_FOREGIFT_DETAIL");
				return ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion
	}
}
