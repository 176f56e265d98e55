/*
 * Reads and writes patient records in D_PATIENT_INFO_HANG through the injected IDataAccess. Write
 * methods bind a SqlStruct of SQL text and ParamField placeholder-to-column pairs to each DataRow
 * and call ExecuteNonQuery. Read methods fill a DataSet through ExecuteDataset and return it.
 * insertEntity takes its rows from a table named T_PATIENT_INFO, the same name under which
 * SetFullPatientInfoData loads a record into a PatientInfoData, while updateEntity and
 * deleteEntity work on a table named D_PATIENT_INFO_HANG. The two GetHangList overloads join
 * records to their account details and charge kind to list entries from a given time onward, and
 * each data method rethrows failures as a LogonException wrapping the original exception.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
	/// <summary>
	/// 待挂号病人表(D_PATIENT_INFO_HANG)业务数据访问对象实现类。
	/// </summary>
	public class PatientInfoHangDAO : IEntityDAO
	{
		#region constructor and variable declare
		/// <summary>
		/// The data-access component that every method calls through; only the injecting
		/// constructor assigns it.
		/// </summary>
		private IDataAccess data;
		/// <summary>
		/// Leaves data null, so a data method called on an instance built this way fails at its
		/// first call through data, and that failure is rethrown as LogonException.
		/// </summary>
		public PatientInfoHangDAO()
		{ }
		/// <summary>
		/// 构造函数,注入数据访问类。
		/// </summary>
		/// <param name="data">数据访问组件</param>
		public PatientInfoHangDAO(IDataAccess data)
		{
			this.data = data;
		}
		#endregion
		#region methods
		/// <summary>
		/// 数据插入。
		/// </summary>
		/// <param name="entityData">数据集</param>
		public void insertEntity(DataSet entityData)
		{
			// Rows are read from the DataSet table named T_PATIENT_INFO but written to
			// D_PATIENT_INFO_HANG, so the caller's DataSet must carry a T_PATIENT_INFO table; if
			// it is missing, the loop throws and the failure is rewrapped as LogonException.
			try
			{
				//生成执行数据更新命令结构
				SqlStruct sqlStruct = new SqlStruct();
				//生成Insert SQL语句
				sqlStruct.SqlString = "INSERT INTO D_PATIENT_INFO_HANG (CODENO,DIAGNOSEID,IDENTITYNAME,SPELLNO,CUSTOMNO,STROKENO,PATIENTNAME,SEX,MOBILE,SICKTYPE,CARDID,MEDICARESAFETYID,MARK,MEDICARETYPE,WORKUNIT,NATION,ACCESSIONTIME,HANGID,HANGTIME,BIRTHDAY,AGE,IDENTITYCARD,ADDRESS,CASENUMBER,TELEPHONE) values (:CODENO,:DIAGNOSEID,:IDENTITYNAME,:SPELLNO,:CUSTOMNO,:STROKENO,:PATIENTNAME,:SEX,:MOBILE,:SICKTYPE,:CARDID,:MEDICARESAFETYID,:MARK,:MEDICARETYPE,:WORKUNIT,:NATION,:ACCESSIONTIME,:HANGID,:HANGTIME,:BIRTHDAY,:AGE,:IDENTITYCARD,:ADDRESS,:CASENUMBER,:TELEPHONE)";
				// All 25 columns are bound, HANGID and HANGTIME among them, so each row must
				// already carry its key and hang time.
				sqlStruct.ParamFields = new ParamField[25];
				sqlStruct.ParamFields[0] = new ParamField(":CODENO","CODENO");
				sqlStruct.ParamFields[1] = new ParamField(":DIAGNOSEID","DIAGNOSEID");
				sqlStruct.ParamFields[2] = new ParamField(":IDENTITYNAME","IDENTITYNAME");
				sqlStruct.ParamFields[3] = new ParamField(":SPELLNO","SPELLNO");
				sqlStruct.ParamFields[4] = new ParamField(":CUSTOMNO","CUSTOMNO");
				sqlStruct.ParamFields[5] = new ParamField(":STROKENO","STROKENO");
				sqlStruct.ParamFields[6] = new ParamField(":PATIENTNAME","PATIENTNAME");
				sqlStruct.ParamFields[7] = new ParamField(":SEX","SEX");
				sqlStruct.ParamFields[8] = new ParamField(":MOBILE","MOBILE");
				sqlStruct.ParamFields[9] = new ParamField(":SICKTYPE","SICKTYPE");
				sqlStruct.ParamFields[10] = new ParamField(":CARDID","CARDID");
				sqlStruct.ParamFields[11] = new ParamField(":MEDICARESAFETYID","MEDICARESAFETYID");
				sqlStruct.ParamFields[12] = new ParamField(":MARK","MARK");
				sqlStruct.ParamFields[13] = new ParamField(":MEDICARETYPE","MEDICARETYPE");
				sqlStruct.ParamFields[14] = new ParamField(":WORKUNIT","WORKUNIT");
				sqlStruct.ParamFields[15] = new ParamField(":NATION","NATION");
				sqlStruct.ParamFields[16] = new ParamField(":ACCESSIONTIME","ACCESSIONTIME");
				sqlStruct.ParamFields[17] = new ParamField(":HANGID","HANGID");
				sqlStruct.ParamFields[18] = new ParamField(":HANGTIME","HANGTIME");
				sqlStruct.ParamFields[19] = new ParamField(":BIRTHDAY","BIRTHDAY");
				sqlStruct.ParamFields[20] = new ParamField(":AGE","AGE");
				sqlStruct.ParamFields[21] = new ParamField(":IDENTITYCARD","IDENTITYCARD");
				sqlStruct.ParamFields[22] = new ParamField(":ADDRESS","ADDRESS");
				sqlStruct.ParamFields[23] = new ParamField(":CASENUMBER","CASENUMBER");
				sqlStruct.ParamFields[24] = new ParamField(":TELEPHONE","TELEPHONE");
		
				// The one SqlStruct built above is reused for every row; only the row supplying
				// the values changes.
				foreach (DataRow row in entityData.Tables["T_PATIENT_INFO"].Rows)
				{
					int count = data.ExecuteNonQuery(row, sqlStruct);
					// The first row that affects nothing ends the loop; earlier rows have already
					// been executed and later ones are not attempted.
					if (count == 0)
					{
						throw new LogonException("数据插入失败!");
					}
				}
			}
			catch(Exception ex)
			{
				// This also catches the LogonException thrown above, giving a LogonException
				// nested in another with the same message.
				throw new LogonException(ex.Message, ex);
			}

		}		
		
		/// <summary>
		/// 数据修改（更新）。
		/// </summary>
		/// <param name="entityData">数据集</param>
		public void updateEntity(DataSet entityData)
		{
			// Each changed row is dispatched on its RowState, so one call can mix inserts, deletes
			// and updates, while Unchanged rows are skipped because GetChanges leaves them out.
			try
			{
				//生成执行数据更新命令结构
				SqlStruct sqlStruct = new SqlStruct();

				// If the DataSet has no pending changes, GetChanges returns null and the Tables
				// lookup throws NullReferenceException, which comes back as LogonException;
				// calling this therefore requires at least one pending change.
				foreach (DataRow row in entityData.GetChanges().Tables["D_PATIENT_INFO_HANG"].Rows)
				{
					// The SqlStruct is reassigned in each case because consecutive rows can need
					// different statements and parameter counts.
					switch (row.RowState)
					{
						case DataRowState.Added:
							//生成Insert SQL语句
							sqlStruct.SqlString = "INSERT INTO D_PATIENT_INFO_HANG (CODENO,DIAGNOSEID,IDENTITYNAME,SPELLNO,CUSTOMNO,STROKENO,PATIENTNAME,SEX,MOBILE,SICKTYPE,CARDID,MEDICARESAFETYID,MARK,MEDICARETYPE,WORKUNIT,NATION,ACCESSIONTIME,HANGID,HANGTIME,BIRTHDAY,AGE,IDENTITYCARD,ADDRESS,CASENUMBER,TELEPHONE) values (:CODENO,:DIAGNOSEID,:IDENTITYNAME,:SPELLNO,:CUSTOMNO,:STROKENO,:PATIENTNAME,:SEX,:MOBILE,:SICKTYPE,:CARDID,:MEDICARESAFETYID,:MARK,:MEDICARETYPE,:WORKUNIT,:NATION,:ACCESSIONTIME,:HANGID,:HANGTIME,:BIRTHDAY,:AGE,:IDENTITYCARD,:ADDRESS,:CASENUMBER,:TELEPHONE)";
							sqlStruct.ParamFields = new ParamField[25];
							sqlStruct.ParamFields[0] = new ParamField(":CODENO","CODENO");
							sqlStruct.ParamFields[1] = new ParamField(":DIAGNOSEID","DIAGNOSEID");
							sqlStruct.ParamFields[2] = new ParamField(":IDENTITYNAME","IDENTITYNAME");
							sqlStruct.ParamFields[3] = new ParamField(":SPELLNO","SPELLNO");
							sqlStruct.ParamFields[4] = new ParamField(":CUSTOMNO","CUSTOMNO");
							sqlStruct.ParamFields[5] = new ParamField(":STROKENO","STROKENO");
							sqlStruct.ParamFields[6] = new ParamField(":PATIENTNAME","PATIENTNAME");
							sqlStruct.ParamFields[7] = new ParamField(":SEX","SEX");
							sqlStruct.ParamFields[8] = new ParamField(":MOBILE","MOBILE");
							sqlStruct.ParamFields[9] = new ParamField(":SICKTYPE","SICKTYPE");
							sqlStruct.ParamFields[10] = new ParamField(":CARDID","CARDID");
							sqlStruct.ParamFields[11] = new ParamField(":MEDICARESAFETYID","MEDICARESAFETYID");
							sqlStruct.ParamFields[12] = new ParamField(":MARK","MARK");
							sqlStruct.ParamFields[13] = new ParamField(":MEDICARETYPE","MEDICARETYPE");
							sqlStruct.ParamFields[14] = new ParamField(":WORKUNIT","WORKUNIT");
							sqlStruct.ParamFields[15] = new ParamField(":NATION","NATION");
							sqlStruct.ParamFields[16] = new ParamField(":ACCESSIONTIME","ACCESSIONTIME");
							sqlStruct.ParamFields[17] = new ParamField(":HANGID","HANGID");
							sqlStruct.ParamFields[18] = new ParamField(":HANGTIME","HANGTIME");
							sqlStruct.ParamFields[19] = new ParamField(":BIRTHDAY","BIRTHDAY");
							sqlStruct.ParamFields[20] = new ParamField(":AGE","AGE");
							sqlStruct.ParamFields[21] = new ParamField(":IDENTITYCARD","IDENTITYCARD");
							sqlStruct.ParamFields[22] = new ParamField(":ADDRESS","ADDRESS");
							sqlStruct.ParamFields[23] = new ParamField(":CASENUMBER","CASENUMBER");
							sqlStruct.ParamFields[24] = new ParamField(":TELEPHONE","TELEPHONE");

							// The returned row count is ignored, so a statement that affects
							// nothing neither stops the loop nor raises an error; the Deleted and
							// Modified cases behave the same way.
							data.ExecuteNonQuery(row, sqlStruct);
					
							break;
						case DataRowState.Deleted:
							//生成Delete SQL语句
							sqlStruct.SqlString = "DELETE D_PATIENT_INFO_HANG WHERE HANGID=:HANGID";
							sqlStruct.ParamFields = new ParamField[1];
							sqlStruct.ParamFields[0] = new ParamField(":HANGID","HANGID");

							// A Deleted row's current values cannot be read, so RejectChanges
							// returns it to Unchanged with its original values and HANGID can be
							// taken from it; only the row in the GetChanges copy changes, not the
							// caller's DataSet.
							row.RejectChanges();						
							data.ExecuteNonQuery(row, sqlStruct);
						
							break;
						// HANGID is bound for the WHERE clause and appears in the 25-entry list,
						// but it is not in the SET list, so the key is never rewritten while the
						// other 24 columns are overwritten with the row's values.
						case DataRowState.Modified:
							//生成Update SQL语句
							sqlStruct.SqlString = "UPDATE D_PATIENT_INFO_HANG SET CODENO=:CODENO,DIAGNOSEID=:DIAGNOSEID,IDENTITYNAME=:IDENTITYNAME,SPELLNO=:SPELLNO,CUSTOMNO=:CUSTOMNO,STROKENO=:STROKENO,PATIENTNAME=:PATIENTNAME,SEX=:SEX,MOBILE=:MOBILE,SICKTYPE=:SICKTYPE,CARDID=:CARDID,MEDICARESAFETYID=:MEDICARESAFETYID,MARK=:MARK,MEDICARETYPE=:MEDICARETYPE,WORKUNIT=:WORKUNIT,NATION=:NATION,ACCESSIONTIME=:ACCESSIONTIME,HANGTIME=:HANGTIME,BIRTHDAY=:BIRTHDAY,AGE=:AGE,IDENTITYCARD=:IDENTITYCARD,ADDRESS=:ADDRESS,CASENUMBER=:CASENUMBER,TELEPHONE=:TELEPHONE WHERE HANGID=:HANGID";
							sqlStruct.ParamFields = new ParamField[25];
							sqlStruct.ParamFields[0] = new ParamField(":CODENO","CODENO");
							sqlStruct.ParamFields[1] = new ParamField(":DIAGNOSEID","DIAGNOSEID");
							sqlStruct.ParamFields[2] = new ParamField(":IDENTITYNAME","IDENTITYNAME");
							sqlStruct.ParamFields[3] = new ParamField(":SPELLNO","SPELLNO");
							sqlStruct.ParamFields[4] = new ParamField(":CUSTOMNO","CUSTOMNO");
							sqlStruct.ParamFields[5] = new ParamField(":STROKENO","STROKENO");
							sqlStruct.ParamFields[6] = new ParamField(":PATIENTNAME","PATIENTNAME");
							sqlStruct.ParamFields[7] = new ParamField(":SEX","SEX");
							sqlStruct.ParamFields[8] = new ParamField(":MOBILE","MOBILE");
							sqlStruct.ParamFields[9] = new ParamField(":SICKTYPE","SICKTYPE");
							sqlStruct.ParamFields[10] = new ParamField(":CARDID","CARDID");
							sqlStruct.ParamFields[11] = new ParamField(":MEDICARESAFETYID","MEDICARESAFETYID");
							sqlStruct.ParamFields[12] = new ParamField(":MARK","MARK");
							sqlStruct.ParamFields[13] = new ParamField(":MEDICARETYPE","MEDICARETYPE");
							sqlStruct.ParamFields[14] = new ParamField(":WORKUNIT","WORKUNIT");
							sqlStruct.ParamFields[15] = new ParamField(":NATION","NATION");
							sqlStruct.ParamFields[16] = new ParamField(":ACCESSIONTIME","ACCESSIONTIME");
							sqlStruct.ParamFields[17] = new ParamField(":HANGID","HANGID");
							sqlStruct.ParamFields[18] = new ParamField(":HANGTIME","HANGTIME");
							sqlStruct.ParamFields[19] = new ParamField(":BIRTHDAY","BIRTHDAY");
							sqlStruct.ParamFields[20] = new ParamField(":AGE","AGE");
							sqlStruct.ParamFields[21] = new ParamField(":IDENTITYCARD","IDENTITYCARD");
							sqlStruct.ParamFields[22] = new ParamField(":ADDRESS","ADDRESS");
							sqlStruct.ParamFields[23] = new ParamField(":CASENUMBER","CASENUMBER");
							sqlStruct.ParamFields[24] = new ParamField(":TELEPHONE","TELEPHONE");

							data.ExecuteNonQuery(row, sqlStruct);
	
							break;
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// /数据删除。
		/// </summary>
		/// <param name="entityData">数据集</param>
		public void deleteEntity(DataSet entityData)
		{
			// Issues one DELETE by HANGID for every row of the D_PATIENT_INFO_HANG table, whatever
			// its RowState; counts are not checked, so a HANGID with no stored record passes
			// without an error.
			try
			{
				//生成执行数据操作命令结构
				SqlStruct sqlStruct = new SqlStruct();
				sqlStruct.SqlString = "DELETE D_PATIENT_INFO_HANG WHERE HANGID=:HANGID";
				sqlStruct.ParamFields = new ParamField[1];
				sqlStruct.ParamFields[0] = new ParamField(":HANGID","HANGID");

				foreach (DataRow row in entityData.Tables["D_PATIENT_INFO_HANG"].Rows)
				{
					data.ExecuteNonQuery(row, sqlStruct);
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 按主键查询对象。
		/// </summary>
		/// <param name="strKeyValue">主健值</param>
		/// <returns>包含查询的数据结果对象。</returns>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			// Returns a new PatientInfoHangData whose D_PATIENT_INFO_HANG table holds the 25
			// listed columns of the record with that HANGID, or no rows when nothing matches.
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSql = "";
				QueryParameterCollection parameters;

				PatientInfoHangData entityData = new PatientInfoHangData();
				
				strSql = "SELECT D_PATIENT_INFO_HANG.CODENO,D_PATIENT_INFO_HANG.DIAGNOSEID,D_PATIENT_INFO_HANG.IDENTITYNAME,D_PATIENT_INFO_HANG.SPELLNO,D_PATIENT_INFO_HANG.CUSTOMNO,D_PATIENT_INFO_HANG.STROKENO,D_PATIENT_INFO_HANG.PATIENTNAME,D_PATIENT_INFO_HANG.SEX,D_PATIENT_INFO_HANG.MOBILE,D_PATIENT_INFO_HANG.SICKTYPE,D_PATIENT_INFO_HANG.CARDID,D_PATIENT_INFO_HANG.MEDICARESAFETYID,D_PATIENT_INFO_HANG.MARK,D_PATIENT_INFO_HANG.MEDICARETYPE,D_PATIENT_INFO_HANG.WORKUNIT,D_PATIENT_INFO_HANG.NATION,D_PATIENT_INFO_HANG.ACCESSIONTIME,D_PATIENT_INFO_HANG.HANGID,D_PATIENT_INFO_HANG.HANGTIME,D_PATIENT_INFO_HANG.BIRTHDAY,D_PATIENT_INFO_HANG.AGE,D_PATIENT_INFO_HANG.IDENTITYCARD,D_PATIENT_INFO_HANG.ADDRESS,D_PATIENT_INFO_HANG.CASENUMBER,D_PATIENT_INFO_HANG.TELEPHONE from D_PATIENT_INFO_HANG WHERE HANGID=:HANGID";
				parameters = new QueryParameterCollection(1);
				parameters.Add(":HANGID",strKeyValue);

				data.ExecuteDataset(strSql,parameters,entityData,"D_PATIENT_INFO_HANG");

				return entityData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 按主键查询对象。
		/// </summary>
		/// <param name="KeyValue">包含主健值的ArrayList，该ArrayList的元素形成的复合键顺序依次为："HANGID"</param>
		/// <returns>包含查询的数据结果对象。</returns>
		public System.Data.DataSet FindByPrimaryKey(ArrayList KeyValue) 
		{
			// Only KeyValue[0] is used, as HANGID; an empty list makes the index throw
			// ArgumentOutOfRangeException, which is rethrown as LogonException.
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSql = "";
				QueryParameterCollection parameters;

				PatientInfoHangData entityData = new PatientInfoHangData();
				
				strSql = "SELECT D_PATIENT_INFO_HANG.CODENO,D_PATIENT_INFO_HANG.DIAGNOSEID,D_PATIENT_INFO_HANG.IDENTITYNAME,D_PATIENT_INFO_HANG.SPELLNO,D_PATIENT_INFO_HANG.CUSTOMNO,D_PATIENT_INFO_HANG.STROKENO,D_PATIENT_INFO_HANG.PATIENTNAME,D_PATIENT_INFO_HANG.SEX,D_PATIENT_INFO_HANG.MOBILE,D_PATIENT_INFO_HANG.SICKTYPE,D_PATIENT_INFO_HANG.CARDID,D_PATIENT_INFO_HANG.MEDICARESAFETYID,D_PATIENT_INFO_HANG.MARK,D_PATIENT_INFO_HANG.MEDICARETYPE,D_PATIENT_INFO_HANG.WORKUNIT,D_PATIENT_INFO_HANG.NATION,D_PATIENT_INFO_HANG.ACCESSIONTIME,D_PATIENT_INFO_HANG.HANGID,D_PATIENT_INFO_HANG.HANGTIME,D_PATIENT_INFO_HANG.BIRTHDAY,D_PATIENT_INFO_HANG.AGE,D_PATIENT_INFO_HANG.IDENTITYCARD,D_PATIENT_INFO_HANG.ADDRESS,D_PATIENT_INFO_HANG.CASENUMBER,D_PATIENT_INFO_HANG.TELEPHONE from D_PATIENT_INFO_HANG WHERE HANGID=:HANGID";
				parameters = new QueryParameterCollection(1);
				parameters.Add(":HANGID",KeyValue[0]);

				data.ExecuteDataset(strSql,parameters,entityData,"D_PATIENT_INFO_HANG");

				return entityData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 查询病人基本信息。
		/// </summary>
		/// <param name="hangId">主健值</param>
		public DataSet SetFullPatientInfoData(string hangId)
		{
			// Reads one record by HANGID into a PatientInfoData; the SELECT takes 23 columns and
			// leaves out HANGID and HANGTIME.
			string strSql = string.Empty;
			PatientInfoData patientInfoData = new PatientInfoData();
			try
			{
				strSql = "SELECT D_PATIENT_INFO_HANG.CODENO,D_PATIENT_INFO_HANG.DIAGNOSEID,D_PATIENT_INFO_HANG.SPELLNO,D_PATIENT_INFO_HANG.CUSTOMNO,D_PATIENT_INFO_HANG.STROKENO,D_PATIENT_INFO_HANG.PATIENTNAME, D_PATIENT_INFO_HANG.SEX,D_PATIENT_INFO_HANG.BIRTHDAY,D_PATIENT_INFO_HANG.AGE,D_PATIENT_INFO_HANG.IDENTITYCARD,D_PATIENT_INFO_HANG.ADDRESS,D_PATIENT_INFO_HANG.CASENUMBER,D_PATIENT_INFO_HANG.TELEPHONE,D_PATIENT_INFO_HANG.MOBILE,D_PATIENT_INFO_HANG.SICKTYPE,D_PATIENT_INFO_HANG.CARDID,D_PATIENT_INFO_HANG.MEDICARESAFETYID,D_PATIENT_INFO_HANG.MARK,D_PATIENT_INFO_HANG.MEDICARETYPE,D_PATIENT_INFO_HANG.WORKUNIT,D_PATIENT_INFO_HANG.NATION,D_PATIENT_INFO_HANG.ACCESSIONTIME,D_PATIENT_INFO_HANG.IDENTITYNAME from D_PATIENT_INFO_HANG WHERE HANGID=:HANGID";
				QueryParameterCollection parameters = new QueryParameterCollection(1);
				parameters.Add(":HANGID",hangId);
				// The table name passed is T_PATIENT_INFO, so the rows land in that table of the
				// typed dataset, the same table name that insertEntity reads from.
				data.ExecuteDataset(strSql,parameters,patientInfoData,"T_PATIENT_INFO");
				return patientInfoData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 查询根据查询条件查询对象。
		/// </summary>
		/// <param name="dt">查询条件</param>
		/// <returns>包含查询的数据结果对象。</returns>
		public System.Data.DataSet GetHangList(DateTime dt)
		{
			// Lists records whose HANGTIME is at or after dt, newest first, each paired with the
			// CHARGEKIND reached through its D_DETAIL_ACCOUNT_HANG rows (joined on HANGID, then
			// SICKTYPEID to CHARGEKINDID); only detail rows whose BALANCEMARK is null or empty
			// take part, so a record with no such detail row is left out.
			string strSql = "";
			DataSet ds = new DataSet();
			try
			{	
				// DISTINCT collapses the repeats the detail join produces: a record with three
				// qualifying detail rows of one charge kind yields one line, while details of two
				// different charge kinds yield two lines.
				strSql="SELECT DISTINCT PATIENTNAME,SEX,D_PATIENT_INFO_HANG.HANGID,D_PATIENT_INFO_HANG.HANGTIME,S_CHARGE_KIND.CHARGEKIND"
					+" FROM D_PATIENT_INFO_HANG,S_CHARGE_KIND,D_DETAIL_ACCOUNT_HANG "
					+" WHERE D_PATIENT_INFO_HANG.HANGTIME>=:HANGTIME "
					+" AND D_DETAIL_ACCOUNT_HANG.HANGID = D_PATIENT_INFO_HANG.HANGID"
					+" AND D_DETAIL_ACCOUNT_HANG.SICKTYPEID = S_CHARGE_KIND.CHARGEKINDID " 
					+"  AND (D_DETAIL_ACCOUNT_HANG.BALANCEMARK is null or D_DETAIL_ACCOUNT_HANG.BALANCEMARK = '') "
					+" ORDER BY D_PATIENT_INFO_HANG.HANGTIME DESC ";
				QueryParameterCollection parameters = new QueryParameterCollection();
				
				parameters.Add(":HANGTIME", dt);
				// Results go into a new plain DataSet under the table name HangList.
				data.ExecuteDataset(strSql, parameters, ds, "HangList");
				return ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 查询根据查询条件查询对象。
		/// </summary>
		/// <param name="dt">查询条件</param>
		/// <param name="OperatorID">操作员</param>
		/// <returns>包含查询的数据结果对象。</returns>
		public System.Data.DataSet GetHangList(DateTime dt, string OperatorID)
		{
			// Uses the same join, time filter and BALANCEMARK filter as the one-argument overload,
			// narrowed further to rows whose OPERATORID equals OperatorID.
			string strSql = "";
			DataSet ds = new DataSet();
			try
			{	
				// DISTINCT is applied by the outer select over the inner query's rows, so each
				// distinct combination of name, sex, HANGID, HANGTIME and charge kind appears
				// once.
				strSql="select distinct * from (SELECT PATIENTNAME,SEX,D_PATIENT_INFO_HANG.HANGID,D_PATIENT_INFO_HANG.HANGTIME,S_CHARGE_KIND.CHARGEKIND" 
					+" FROM D_PATIENT_INFO_HANG,D_DETAIL_ACCOUNT_HANG,S_CHARGE_KIND"
					+" WHERE D_PATIENT_INFO_HANG.HANGTIME>=:HANGTIME"
					+" AND D_DETAIL_ACCOUNT_HANG.HANGID = D_PATIENT_INFO_HANG.HANGID"
					+" AND D_DETAIL_ACCOUNT_HANG.SICKTYPEID = S_CHARGE_KIND.CHARGEKINDID " 
					+"  AND (D_DETAIL_ACCOUNT_HANG.BALANCEMARK is null or D_DETAIL_ACCOUNT_HANG.BALANCEMARK = '')"
					+" AND OPERATORID=:OPERATORID"
					+" ORDER BY D_PATIENT_INFO_HANG.HANGTIME DESC "
					+")T";

				QueryParameterCollection parameters = new QueryParameterCollection(2);
				
				parameters.Add(":HANGTIME", dt);
				parameters.Add(":OPERATORID", OperatorID);
				// As in the other overload, results go into a new plain DataSet under the table
				// name HangList.
				data.ExecuteDataset(strSql, parameters, ds, "HangList");
				return ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion	
		
	}
}
