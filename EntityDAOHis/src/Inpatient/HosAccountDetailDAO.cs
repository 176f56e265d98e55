/*
 * Reads and writes rows of the H_HOSACCOUNTDETAIL ledger table, keyed on ACCOUNTID, through an
 * injected data-access object. The insert, update and delete methods take a DataSet and run one
 * parameterised statement per row of its H_HOSACCOUNTDETAIL table, with each ParamField pairing a
 * placeholder with a column name of that row. The lookups fill a new HosAccountDetailData with the
 * matching rows. Two methods keep running balances per ledger type: one fetches the latest row
 * below a given voucher and time, the other shifts PRESENTPERIODBALANCE of later rows by a
 * difference. Failures are rethrown as LogonException carrying the original message and inner
 * exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His;
using EntityData.His.Inpatient;

namespace EntityDAO.His.Inpatient
{
	/// <summary>
	/// 科室明细账信息DAO
	/// </summary>
	public class HosAccountDetailDAO:IEntityDAO
	{
		/// <summary>
		/// Set only by the second constructor; with the parameterless one it stays null, and any
		/// call that reaches it fails with a NullReferenceException that surfaces as
		/// LogonException.
		/// </summary>
		private IDataAccess data;

		#region 构造函数

		/// <summary>
		/// 默认构造函数
		/// </summary>
		public HosAccountDetailDAO()
		{
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="data">IDataAccess</param>
		public HosAccountDetailDAO(IDataAccess data)
		{
			this.data = data;
		}

		#endregion

		#region IEntityDAO 成员

		/// <summary>
		/// 插入科室明细账信息记录
		/// </summary>
		/// <param name="entityData">HosAccountDetailData</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				// The statement and its parameter list are built once and reused for every row.
				SqlStruct sql = new SqlStruct();

				sql.SqlString="INSERT INTO H_HOSACCOUNTDETAIL (ACCOUNTID,GENERALLEDGERTYPE,BORROWMONEY,LEADMONEY,BORROWING,PRESENTPERIODBALANCE,RECORDSTATE,CHARGEUPDATE,VOUCHERNO,SUMMARY,OPERATEDATE,OPERATORID) values (@ACCOUNTID,@GENERALLEDGERTYPE,@BORROWMONEY,@LEADMONEY,@BORROWING,@PRESENTPERIODBALANCE,@RECORDSTATE,@CHARGEUPDATE,@VOUCHERNO,@SUMMARY,@OPERATEDATE,@OPERATORID)"	;

				// Twelve pairs, one per placeholder in the INSERT: the first string is the
				// placeholder, the second the row column it is paired with.
				sql.ParamFields =new ParamField[12];
				sql.ParamFields[0]=new ParamField("@ACCOUNTID","ACCOUNTID");
				sql.ParamFields[1]=new ParamField("@GENERALLEDGERTYPE","GENERALLEDGERTYPE");
				sql.ParamFields[2]=new ParamField("@BORROWMONEY","BORROWMONEY");
				sql.ParamFields[3]=new ParamField("@LEADMONEY","LEADMONEY");
				sql.ParamFields[4]=new ParamField("@BORROWING","BORROWING");
				sql.ParamFields[5]=new ParamField("@PRESENTPERIODBALANCE","PRESENTPERIODBALANCE");
				sql.ParamFields[6]=new ParamField("@RECORDSTATE","RECORDSTATE");
				sql.ParamFields[7]=new ParamField("@CHARGEUPDATE","CHARGEUPDATE");
				sql.ParamFields[8]=new ParamField("@VOUCHERNO","VOUCHERNO");
				sql.ParamFields[9]=new ParamField("@SUMMARY","SUMMARY");
				sql.ParamFields[10]=new ParamField("@OPERATEDATE","OPERATEDATE");
				sql.ParamFields[11]=new ParamField("@OPERATORID","OPERATORID");
				// Each row is inserted whatever its RowState, Unchanged rows included; an empty
				// table issues no statement, and a DataSet without this table yields a null table
				// and a NullReferenceException.
				foreach (DataRow row in entityData.Tables["H_HOSACCOUNTDETAIL"].Rows)
				{
					data.ExecuteNonQuery(row,sql);		
				}
			}
			catch (Exception ex)
			{
				// Rows executed before a failing one are not undone by this method; the caller
				// only sees the first error's message.
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 更新科室明细账信息记录
		/// </summary>
		/// <param name="entityData">HosAccountDetailData</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				// Reused across rows; each case below overwrites both SqlString and ParamFields
				// before executing, so no earlier row's statement carries over.
				SqlStruct sql = new SqlStruct();


				// GetChanges returns only the Added, Modified and Deleted rows, as a copy. When
				// nothing has changed it returns null, and nothing is saved.
				DataSet changes = entityData.GetChanges();
				if (changes == null)
				{
					return;
				}
				// Rows of the copy are handled in table order, so an Added, then a Deleted, then a
				// Modified row run INSERT, DELETE and UPDATE in that order; entityData's own row
				// states are left as they were because only the copy is touched.
				foreach (DataRow row in changes.Tables["H_HOSACCOUNTDETAIL"].Rows)
				{
					switch (row.RowState)
					{
						case DataRowState.Added:
							// Same column list and parameter pairs as insertEntity.
							sql.SqlString="INSERT INTO H_HOSACCOUNTDETAIL (ACCOUNTID,GENERALLEDGERTYPE,BORROWMONEY,LEADMONEY,BORROWING,PRESENTPERIODBALANCE,RECORDSTATE,CHARGEUPDATE,VOUCHERNO,SUMMARY,OPERATEDATE,OPERATORID) values (@ACCOUNTID,@GENERALLEDGERTYPE,@BORROWMONEY,@LEADMONEY,@BORROWING,@PRESENTPERIODBALANCE,@RECORDSTATE,@CHARGEUPDATE,@VOUCHERNO,@SUMMARY,@OPERATEDATE,@OPERATORID)"	;

							sql.ParamFields =new ParamField[12];
							sql.ParamFields[0]=new ParamField("@ACCOUNTID","ACCOUNTID");
							sql.ParamFields[1]=new ParamField("@GENERALLEDGERTYPE","GENERALLEDGERTYPE");
							sql.ParamFields[2]=new ParamField("@BORROWMONEY","BORROWMONEY");
							sql.ParamFields[3]=new ParamField("@LEADMONEY","LEADMONEY");
							sql.ParamFields[4]=new ParamField("@BORROWING","BORROWING");
							sql.ParamFields[5]=new ParamField("@PRESENTPERIODBALANCE","PRESENTPERIODBALANCE");
							sql.ParamFields[6]=new ParamField("@RECORDSTATE","RECORDSTATE");
							sql.ParamFields[7]=new ParamField("@CHARGEUPDATE","CHARGEUPDATE");
							sql.ParamFields[8]=new ParamField("@VOUCHERNO","VOUCHERNO");
							sql.ParamFields[9]=new ParamField("@SUMMARY","SUMMARY");
							sql.ParamFields[10]=new ParamField("@OPERATEDATE","OPERATEDATE");
							sql.ParamFields[11]=new ParamField("@OPERATORID","OPERATORID");
							data.ExecuteNonQuery(row,sql);		
							break;
						case DataRowState.Deleted :
							sql.SqlString="DELETE FROM H_HOSACCOUNTDETAIL WHERE ACCOUNTID=@ACCOUNTID";
							sql.ParamFields =new ParamField[1];
							sql.ParamFields[0]=new ParamField("@ACCOUNTID","ACCOUNTID");
			
							// A Deleted row's current values cannot be read, so RejectChanges
							// restores its original values and makes ACCOUNTID readable for the
							// WHERE clause; this alters only the copy.
							row.RejectChanges();
							data.ExecuteNonQuery(row,sql);		
							break;
						case DataRowState.Modified :
							// ACCOUNTID appears only in the WHERE clause, so this UPDATE never
							// changes a stored key; a row whose ACCOUNTID matches nothing updates
							// nothing.
							sql.SqlString="UPDATE H_HOSACCOUNTDETAIL SET GENERALLEDGERTYPE=@GENERALLEDGERTYPE,BORROWMONEY=@BORROWMONEY,LEADMONEY=@LEADMONEY,BORROWING=@BORROWING,PRESENTPERIODBALANCE=@PRESENTPERIODBALANCE,RECORDSTATE=@RECORDSTATE,CHARGEUPDATE=@CHARGEUPDATE,VOUCHERNO=@VOUCHERNO,SUMMARY=@SUMMARY,OPERATEDATE=@OPERATEDATE,OPERATORID=@OPERATORID WHERE ACCOUNTID=@ACCOUNTID";

							// Twelve pairs: the eleven SET columns plus the ACCOUNTID key.
							sql.ParamFields =new ParamField[12];
							sql.ParamFields[0]=new ParamField("@GENERALLEDGERTYPE","GENERALLEDGERTYPE");
							sql.ParamFields[1]=new ParamField("@BORROWMONEY","BORROWMONEY");
							sql.ParamFields[2]=new ParamField("@LEADMONEY","LEADMONEY");
							sql.ParamFields[3]=new ParamField("@BORROWING","BORROWING");
							sql.ParamFields[4]=new ParamField("@PRESENTPERIODBALANCE","PRESENTPERIODBALANCE");
							sql.ParamFields[5]=new ParamField("@RECORDSTATE","RECORDSTATE");
							sql.ParamFields[6]=new ParamField("@CHARGEUPDATE","CHARGEUPDATE");
							sql.ParamFields[7]=new ParamField("@VOUCHERNO","VOUCHERNO");
							sql.ParamFields[8]=new ParamField("@SUMMARY","SUMMARY");
							sql.ParamFields[9]=new ParamField("@ACCOUNTID","ACCOUNTID");
							sql.ParamFields[10]=new ParamField("@OPERATEDATE","OPERATEDATE");
							sql.ParamFields[11]=new ParamField("@OPERATORID","OPERATORID");
							data.ExecuteNonQuery(row,sql);		
							break;
					}
				}
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 删除科室明细账信息记录
		/// </summary>
		/// <param name="entityData">HosAccountDetailData</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sql = new SqlStruct();
				// One DELETE per row of the table regardless of its RowState, matching that row's
				// ACCOUNTID; an empty table issues nothing.
				sql.SqlString="DELETE FROM H_HOSACCOUNTDETAIL WHERE ACCOUNTID=@ACCOUNTID";
				sql.ParamFields =new ParamField[1];
				sql.ParamFields[0]=new ParamField("@ACCOUNTID","ACCOUNTID");
				foreach (DataRow row in entityData.Tables["H_HOSACCOUNTDETAIL"].Rows)
				{
					data.ExecuteNonQuery(row,sql);		
				}
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据主键查询科室明细账信息记录
		/// </summary>
		/// <param name="strKeyValue">HosAccountDetailData</param>
		/// <returns>DataSet</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sql = new SqlStruct();
				string sqlString = "";
				QueryParameterCollection param;
				// This instance is filled into its H_HOSACCOUNTDETAIL table and returned even when
				// no row matches, so the result is never null.
				HosAccountDetailData objHosAccountDetailData=new HosAccountDetailData();
				sqlString="SELECT * from H_HOSACCOUNTDETAIL WHERE ACCOUNTID=@ACCOUNTID";
				param=new QueryParameterCollection(1);
				param.Add("@ACCOUNTID",strKeyValue);

				data.ExecuteDataset(sqlString, param, objHosAccountDetailData, "H_HOSACCOUNTDETAIL");

				return objHosAccountDetailData;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据主键查询科室明细账信息记录
		/// </summary>
		/// <param name="KeyValue">HosAccountDetailData</param>
		/// <returns>DataSet</returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct sql = new SqlStruct();
				string sqlString = "";
				QueryParameterCollection param;
				HosAccountDetailData objHosAccountDetailData=new HosAccountDetailData();
				sqlString="SELECT * from H_HOSACCOUNTDETAIL WHERE ACCOUNTID=@ACCOUNTID";
				param=new QueryParameterCollection(1);
				// Only element 0 is used and the rest are ignored; an empty list throws
				// ArgumentOutOfRangeException, rethrown as LogonException.
				param.Add("@ACCOUNTID",KeyValue[0]);

				data.ExecuteDataset(sqlString, param, objHosAccountDetailData,"H_HOSACCOUNTDETAIL");
				return objHosAccountDetailData;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		#endregion


		/// <summary>
		/// 根据总账类别,某天之前最后一条记录(凭证号降序,发生日期时间降序 显示第一条)
		/// </summary>
		/// <param name="generalledgerType">总账类别</param>
		/// <param name="chargeupDate">发生日期时间</param>
		/// <param name="voucherNo">凭证号(批量插入)</param>
		/// <returns></returns>
		public DataSet FindLastHosAccountDetailByGeneralledgerType(string generalledgerType, DateTime chargeupDate, int voucherNo)
		{
			try
			{
				string sqlString = "";
				QueryParameterCollection param;
				HosAccountDetailData objHosAccountDetailData = new HosAccountDetailData();
				
				// voucherNo 0 means no voucher limit; otherwise only vouchers strictly below
				// voucherNo qualify. Example: one type has voucher 5 earlier and voucher 7 at
				// chargeupDate; voucherNo 0 returns voucher 7, voucherNo 7 returns voucher 5
				// because 7 is not below 7.
				if(voucherNo == 0)
				{
					// Sorting on VOUCHERNO first lets the highest voucher win even over a later
					// CHARGEUPDATE, with time only breaking ties; FETCH keeps that single row, so
					// the table holds zero or one row.
					sqlString = "SELECT * FROM H_HOSACCOUNTDETAIL WHERE GENERALLEDGERTYPE = :GENERALLEDGERTYPE and CHARGEUPDATE <= :CHARGEUPDATE " + 
						"ORDER BY VOUCHERNO DESC,CHARGEUPDATE DESC FETCH FIRST 1 ROWS ONLY";
				}
				else
				{
					sqlString = "SELECT * FROM H_HOSACCOUNTDETAIL WHERE GENERALLEDGERTYPE = :GENERALLEDGERTYPE and " + 
						"CHARGEUPDATE <= :CHARGEUPDATE and VOUCHERNO < :VOUCHERNO " + 
						"ORDER BY VOUCHERNO DESC,CHARGEUPDATE DESC FETCH FIRST 1 ROWS ONLY";
				}


				param = new QueryParameterCollection(3);
				param.Add(":GENERALLEDGERTYPE", generalledgerType);
				param.Add(":CHARGEUPDATE", chargeupDate);
				param.Add(":VOUCHERNO", voucherNo);
				data.ExecuteDataset(sqlString, param, objHosAccountDetailData, "H_HOSACCOUNTDETAIL");

				return objHosAccountDetailData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 科室明细账-查询科室明细账信息
		/// </summary>
		/// <param name="summary">摘要</param>
		/// <param name="chargeupDate">发生日期时间</param>
		/// <returns></returns>
		public DataSet FindHosAccountDetailInfo(string summary, DateTime chargeupDate)
		{
			try
			{
				string sqlString = "";
				QueryParameterCollection param;
				HosAccountDetailData objHosAccountDetailData = new HosAccountDetailData();
				
				// Equality on CHARGEUPDATE, so chargeupDate must match the stored value exactly,
				// time part included; several rows may still match.
				sqlString = @"SELECT * FROM H_HOSACCOUNTDETAIL WHERE SUMMARY = :SUMMARY and CHARGEUPDATE = :CHARGEUPDATE";

				param = new QueryParameterCollection(2);
				param.Add(":SUMMARY", summary);
				param.Add(":CHARGEUPDATE", chargeupDate);
				data.ExecuteDataset(sqlString, param, objHosAccountDetailData, "H_HOSACCOUNTDETAIL");

				return objHosAccountDetailData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}


		/// <summary>
		/// 根据总账类别,某天之后(等于当前天)的记录,更新本期余额(上一条记录的本期余额 加上 差值(当前修改的记录的增量与减量之差))
		/// </summary>
		/// <param name="generalledgerType">总账类别</param>
		/// <param name="chargeupDate">发生日期时间</param>
		/// <param name="increment">增量与减量之差</param>
		/// <param name="voucherNo">凭证号</param>
		public void UpdatePresentperiodBalance(string generalledgerType, DateTime chargeupDate, decimal increment, int voucherNo)
		{
			try
			{
				string sqlString = "";

				// Example: one type has vouchers 10, 11 and 12, all dated on or after
				// chargeupDate; with voucherNo 10 and increment -30, the balances of 11 and 12
				// each drop by 30 and voucher 10 is untouched. Rows dated before chargeupDate stay
				// unchanged even with a higher voucher. VOUCHERNO > here is the complement of
				// VOUCHERNO < in FindLastHosAccountDetailByGeneralledgerType.
				sqlString = "UPDATE H_HOSACCOUNTDETAIL SET PRESENTPERIODBALANCE = PRESENTPERIODBALANCE + :INCREMENT WHERE GENERALLEDGERTYPE = :GENERALLEDGERTYPE AND CHARGEUPDATE >= :CHARGEUPDATE AND VOUCHERNO > :VOUCHERNO";

				QueryParameterCollection param =new QueryParameterCollection(4);
				param.Add(":GENERALLEDGERTYPE", generalledgerType);
				param.Add(":CHARGEUPDATE", chargeupDate);
				param.Add(":INCREMENT", increment);
				param.Add(":VOUCHERNO", voucherNo);
				// All matching rows shift in one statement; when none match, nothing changes.
				data.ExecuteNonQuery(sqlString, param);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
	}
}
