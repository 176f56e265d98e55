/*
 * Reads and writes the T_ACCOUNTANT_PERIOD table, where each PERIOD key owns a STARTTIME to
 * ENDTIME range, through an IDataAccess supplied at construction. The write methods walk the
 * DataSet's T_ACCOUNTANT_PERIOD rows and run one parameterised statement per row. A zero
 * affected-row count counts as failure, and AcceptChanges runs only once every row has succeeded.
 * The finders fill a new AccountPeriodData. The two period lookups return the PERIOD whose range
 * covers a given day. Every exception leaves as a LogonException that carries the inner message.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.Common;


namespace EntityDAO.His.Common
{
	public class AccountPeriodDAO:IEntityDAO
	{
		private IDataAccess data;
		
		// construct functions
		public AccountPeriodDAO(){}
		
		public AccountPeriodDAO(IDataAccess data)
		{
			this.data=data;
		}
		
		// logic function prototypes
		
		public void insertEntity(DataSet entityData)
		{
			try
			{
			SqlStruct struSqlStruct=new SqlStruct();
			struSqlStruct.SqlString="INSERT INTO T_ACCOUNTANT_PERIOD (PERIOD,STARTTIME,ENDTIME) values (:PERIOD,:STARTTIME,:ENDTIME)";
				struSqlStruct.ParamFields=new ParamField[]{new ParamField(":PERIOD","PERIOD"),
						new ParamField(":STARTTIME","STARTTIME"),
						new ParamField(":ENDTIME","ENDTIME")};
				int returnValue=0;		
				foreach(DataRow row in entityData.Tables["T_ACCOUNTANT_PERIOD"].Rows)
				{
				   // Only Added rows are inserted, so a DataSet loaded by a finder can carry new
				   // rows and only those are written.
				   if(row.RowState==DataRowState.Added)
					{
						returnValue = data.ExecuteNonQuery(row,struSqlStruct);
						if(returnValue==0)				
						{
							throw new LogonException("会计期间没有新增成功！");
						}
					}
				}
				// Marks all rows Unchanged after every insert has succeeded, so calling again does
				// not insert the same rows twice; if any insert fails, this is skipped.
				entityData.AcceptChanges();
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);   
			}
		}

		public void updateEntity(DataSet entityData)
		{   
			try
			{
				// GetChanges returns null when no row is added, modified or deleted, so an
				// untouched DataSet makes no database call.
				if(entityData.GetChanges()==null) return;
				// One SqlStruct is shared by all cases; each case sets both SqlString and
				// ParamFields before executing, so nothing carries over from the previous row.
				SqlStruct struSqlStruct=new SqlStruct();
				int returnValue = 0;
				foreach(DataRow row in entityData.Tables["T_ACCOUNTANT_PERIOD"].Rows)
				{
					switch(row.RowState)
					{
					  case DataRowState.Added:
					  //新增主体数据
					  struSqlStruct.SqlString="INSERT INTO T_ACCOUNTANT_PERIOD (PERIOD,STARTTIME,ENDTIME) values (:PERIOD,:STARTTIME,:ENDTIME)";
					  struSqlStruct.ParamFields=new ParamField[]{new ParamField(":PERIOD","PERIOD"),
								new ParamField(":STARTTIME","STARTTIME"),
								new ParamField(":ENDTIME","ENDTIME")};
					   returnValue = data.ExecuteNonQuery(row,struSqlStruct);
					   if(returnValue==0)
                           throw new LogonException("会计期间没有新增成功！");
						break;
					   case DataRowState.Deleted:
					  //删除主体数据
							struSqlStruct.SqlString="DELETE FROM T_ACCOUNTANT_PERIOD WHERE PERIOD=:PERIOD";
						   struSqlStruct.ParamFields=new ParamField[]{new ParamField(":PERIOD","PERIOD")};      

						   // A Deleted row's current values cannot be read, so RejectChanges
						   // restores its original values (and its Unchanged state) before :PERIOD
						   // is bound from it.
						   row.RejectChanges();
						   returnValue = data.ExecuteNonQuery(row,struSqlStruct);
						   if(returnValue==0)
						 	   throw new LogonException("会计期间没有删除成功！");
						break;
					  case DataRowState.Modified:

						//修改主体数据
						struSqlStruct.SqlString="UPDATE T_ACCOUNTANT_PERIOD SET STARTTIME=:STARTTIME,ENDTIME=:ENDTIME WHERE PERIOD=:PERIOD";
					    struSqlStruct.ParamFields=new ParamField[]{new ParamField(":STARTTIME","STARTTIME"),
																	new ParamField(":ENDTIME","ENDTIME"),
								                                    new ParamField(":PERIOD","PERIOD")};
						returnValue = data.ExecuteNonQuery(row,struSqlStruct);
						if(returnValue==0)
                            throw new LogonException("会计期间没有更新成功！");
						break;
					}
				}
				// Runs only after every changed row has been written, so the same edits are not
				// replayed on the next call.
				entityData.AcceptChanges();
				
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}

		}

		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct struSqlStruct=new SqlStruct();
				struSqlStruct.SqlString="DELETE FROM T_ACCOUNTANT_PERIOD WHERE PERIOD=:PERIOD";
				struSqlStruct.ParamFields=new ParamField[]{new ParamField(":PERIOD","PERIOD")};
				int returnValue=0;   
				// A delete is issued for every row regardless of its RowState, keyed on that row's
				// PERIOD value.
				foreach(DataRow row in entityData.Tables["T_ACCOUNTANT_PERIOD"].Rows)
				{
				   returnValue = data.ExecuteNonQuery(row,struSqlStruct);
				   if(returnValue==0)				
				   {
				      throw new LogonException("会计期间没有删除成功！");
				   }
				}
				entityData.AcceptChanges();
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				string sqlStr="";

				sqlStr="SELECT T_ACCOUNTANT_PERIOD.PERIOD,"
                +  "T_ACCOUNTANT_PERIOD.STARTTIME,"
                +  "T_ACCOUNTANT_PERIOD.ENDTIME FROM T_ACCOUNTANT_PERIOD "
                + "WHERE PERIOD=:PERIOD";

				QueryParameterCollection queryParameterCollection = new QueryParameterCollection(1);
				queryParameterCollection.Add(":PERIOD",strKeyValue);
				AccountPeriodData data=new AccountPeriodData();
				this.data.ExecuteDataset(sqlStr,queryParameterCollection,data,"T_ACCOUNTANT_PERIOD");
				return data;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		
		}

		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				string sqlStr="";

				sqlStr="SELECT T_ACCOUNTANT_PERIOD.PERIOD,"
					+  "T_ACCOUNTANT_PERIOD.STARTTIME,"
					+  "T_ACCOUNTANT_PERIOD.ENDTIME FROM T_ACCOUNTANT_PERIOD "
					+ "WHERE PERIOD=:PERIOD";

				QueryParameterCollection queryParameterCollection = new QueryParameterCollection(1);
				// Only the first list element is used as PERIOD; an empty list makes the index
				// throw, and that error surfaces as a LogonException.
				queryParameterCollection.Add(":PERIOD",KeyValue[0]);
				AccountPeriodData data=new AccountPeriodData();
				this.data.ExecuteDataset(sqlStr,queryParameterCollection,data,"T_ACCOUNTANT_PERIOD");
				return data;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		
		}
		
		
		public DataSet FindByCustom(object strValue)
		{
			string sqlStr;
			System.Collections.ArrayList values=new System.Collections.ArrayList();
			QueryParameterCollection queryParameterCollection;
			AccountPeriodData data=new AccountPeriodData();

			try
			{	
				// Returns periods whose ENDTIME is strictly after the given value, ordered by
				// PERIOD, so passing a period's exact ENDTIME excludes that period.
				sqlStr="SELECT * FROM T_ACCOUNTANT_PERIOD WHERE ENDTIME>:ENDTIME ORDER BY T_ACCOUNTANT_PERIOD.PERIOD";
				values.Add(strValue);
				queryParameterCollection=new QueryParameterCollection(1);
				// Convert.ToDateTime accepts a DateTime or a parseable string; an unparseable
				// value throws, and the error is rethrown as a LogonException.
				queryParameterCollection.Add(":ENDTIME",Convert.ToDateTime(values[0]));
				this.data.ExecuteDataset(sqlStr,queryParameterCollection,data,"T_ACCOUNTANT_PERIOD");
				return data;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}

		}

		public DataSet FindAll()
		{
			try
			{
				string sqlStr="SELECT * FROM T_ACCOUNTANT_PERIOD ORDER BY T_ACCOUNTANT_PERIOD.PERIOD";
				AccountPeriodData data=new AccountPeriodData();
				this.data.ExecuteDataset(sqlStr,data,"T_ACCOUNTANT_PERIOD");
				return data;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 根据系统日期获取当前期间
		/// </summary>
		public string GetAccountantPeriod(DateTime date)
		{
			string sqlStr;
			QueryParameterCollection p = null;
			try
			{
				// Both bounds are inclusive, so a date equal to a period's STARTTIME or ENDTIME
				// matches that period. A null scalar means no period covers the date, which is
				// reported as an invalid period setup.
				sqlStr = "SELECT PERIOD FROM T_ACCOUNTANT_PERIOD WHERE STARTTIME<=@DATETIME AND ENDTIME>=@DATETIME";
				p = new QueryParameterCollection(1);
				p.Add("@DATETIME", date);
				object obj = data.ExecuteScalar(sqlStr, p);
				if (obj == null)
				{
					throw new Exception("会计期间设置无效！");
				}
				string strTmp = obj.ToString();
				return strTmp;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 获取当前期间
		/// </summary>
		public string GetCurrAccountantPeriod()
		{
			string sqlStr;
			QueryParameterCollection p = null;
			try
			{
				sqlStr = "SELECT PERIOD FROM T_ACCOUNTANT_PERIOD WHERE STARTTIME<=@DATETIME AND ENDTIME>=@DATETIME";
				p = new QueryParameterCollection(1);
				// Today is the current date at midnight, so a period whose ENDTIME is today at
				// 00:00 still matches, but one starting later today does not.
				p.Add("@DATETIME", System.DateTime.Today);
				object obj = data.ExecuteScalar(sqlStr, p);
				if (obj == null)
				{
					throw new Exception("会计期间设置无效！");
				}
				string strTmp = obj.ToString();
				return strTmp;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}


		/// <summary>
		/// 根据期间获取会计期间数据
		/// </summary>
		public DataSet FindByPeriodp(string Periodp)
		{
			try
			{
				string sqlStr="";

				sqlStr="SELECT T_ACCOUNTANT_PERIOD.PERIOD,"
					+  "T_ACCOUNTANT_PERIOD.STARTTIME,"
					+  "T_ACCOUNTANT_PERIOD.ENDTIME FROM T_ACCOUNTANT_PERIOD "
					+ "WHERE PERIOD=:PERIOD";

				QueryParameterCollection queryParameterCollection = new QueryParameterCollection(1);
				// Runs the same lookup as FindByPrimaryKey, taking the period as a string.
				queryParameterCollection.Add(":PERIOD",Periodp);
				AccountPeriodData data=new AccountPeriodData();
				this.data.ExecuteDataset(sqlStr,queryParameterCollection,data,"T_ACCOUNTANT_PERIOD");
				return data;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		
		}




	}
}
