/*
 * Reads and writes rows of the T_RECKONACCOUNTS settlement table through the IDataAccess passed to
 * the constructor, and answers settle-status questions for an operator and settle type. The
 * insert, update and delete methods take a DataSet whose rows are bound to SQL placeholders by
 * column name. The query methods build a QueryParameterCollection and return scalars, strings or
 * filled DataSets. Several checks work from the latest SETTLEDATE for an operator and settle type
 * and compare it with a supplied time or with the current clock. Each data method catches any
 * exception and rethrows it wrapped in a LogonException, so callers see one exception type with
 * the original as its inner exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;
using Sylatro.Data;
using Sylatro.Framework;


namespace EntityDAO.His.Common
{
	/// <summary>
	/// 日结记录数据库访问类
	/// 创建时间：  2008/4/17
	/// </summary>
    public class ReckonAccountsDAO : IEntityDAO
	{
		// add data access info
		private IDataAccess data;
		/// <summary>
		/// parameterless constructor for ReckonAccountsDAO class
		/// </summary>
		public ReckonAccountsDAO()
		{
		}

		/// <summary>
		///构造函数
		/// </summary>
        /// <param name="data">数据访问对象</param>
		public ReckonAccountsDAO(IDataAccess data)
		{
			// Every data method calls through this field. The parameterless constructor leaves it
			// unset, so this constructor is the one that yields an instance able to reach the
			// database.
			this.data = data;
		}
		/// <summary>
		///插入实体
		/// </summary>
        /// <param name="entityData">ReckonAccountsData类型数据</param>
		public void insertEntity(DataSet entityData)
		{
			// Any failure inside this block is rethrown as a LogonException. This includes the
			// LogonException thrown for a zero row count, so that one reaches the caller wrapped
			// inside a second LogonException.
			try
			{
				// One SqlStruct serves every row. Only the row handed to ExecuteNonQuery changes
				// between iterations.
				SqlStruct sqlStruct = new SqlStruct();
		
				sqlStruct.SqlString = "INSERT INTO T_RECKONACCOUNTS (SETTLEID,OPERATORID,SETTLEDATE,OPERATEDATE,SETTLEOPERATORID,SETTLETYPE) values (:SETTLEID,:OPERATORID,:SETTLEDATE,:OPERATEDATE,:SETTLEOPERATORID,:SETTLETYPE)";
				// Each ParamField pairs a SQL placeholder with the DataRow column that supplies
				// its value, so the table must carry all six named columns.
				sqlStruct.ParamFields = new ParamField[]{
												 new ParamField(":SETTLEID","SETTLEID"),
                                                 new ParamField(":OPERATORID","OPERATORID"),
                                                 new ParamField(":SETTLEDATE","SETTLEDATE"),
                                                 new ParamField(":OPERATEDATE","OPERATEDATE"),
                                                 new ParamField(":SETTLEOPERATORID","SETTLEOPERATORID"),
                                                 new ParamField(":SETTLETYPE","SETTLETYPE")
									  					 };

				int nRet;
				// The table must be named T_RECKONACCOUNTS. Rows run one at a time in table order,
				// and when one fails the loop stops. Rows inserted before the failure are not
				// undone by this method.
				foreach( DataRow dataRow in entityData.Tables["T_RECKONACCOUNTS"].Rows )
				{
					nRet = data.ExecuteNonQuery(dataRow, sqlStruct);
					// A count of zero means the INSERT affected nothing. That is treated as a
					// failure, so the remaining rows are skipped.
					if( nRet == 0 )
					{
						ProjectException moeException = new LogonException("记录没有新增成功！");
						throw moeException;
					}
				} 
			}
			catch(Exception saveEx)
			{
				// Wrapping keeps the inner message as the outer message. A caller can read the
				// text directly, or inspect InnerException for the original type.
				ProjectException exception = new LogonException( saveEx.Message, saveEx );
				throw exception;
			}
		}
		/// <summary>
		///修改实体
		/// </summary>
        /// <param name="entityData">ReckonAccountsData类型数据</param>
		public  void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				// GetChanges returns only the Added, Deleted and Modified rows, as a separate
				// DataSet. It returns null when nothing has changed, so an untouched DataSet costs
				// no database call.
				DataSet ds = entityData.GetChanges();
				if( ds == null )
				{
					return;
				}
				foreach( DataRow dataRow in ds.Tables["T_RECKONACCOUNTS"].Rows )
				{
					// Each change state selects its own SQL. The SqlStruct is reassigned before
					// every execution, so a statement from one row never carries over to the next.
					// States other than the three handled here fall through and are ignored.
					switch(dataRow.RowState)
					{
						case DataRowState.Added:
							// Same statement and bindings as insertEntity, applied only to rows
							// whose state is Added.
							sqlStruct.SqlString = "INSERT INTO T_RECKONACCOUNTS (SETTLEID,OPERATORID,SETTLEDATE,OPERATEDATE,SETTLEOPERATORID,SETTLETYPE) values (:SETTLEID,:OPERATORID,:SETTLEDATE,:OPERATEDATE,:SETTLEOPERATORID,:SETTLETYPE)";
							sqlStruct.ParamFields = new ParamField[]{
																 new ParamField(":SETTLEID","SETTLEID"),
                                                                 new ParamField(":OPERATORID","OPERATORID"),
                                                                 new ParamField(":SETTLEDATE","SETTLEDATE"),
                                                                 new ParamField(":OPERATEDATE","OPERATEDATE"),
                                                                 new ParamField(":SETTLEOPERATORID","SETTLEOPERATORID"),
                                                                 new ParamField(":SETTLETYPE","SETTLETYPE")
									                         };
							//新增操作
							int nRet = data.ExecuteNonQuery(dataRow, sqlStruct);
							if( nRet == 0 )
							{
								ProjectException moeException = new LogonException("记录没有新增成功！");
								throw moeException;
							}
							break;
						case DataRowState.Deleted:
							// Deletion matches on SETTLEID alone, so every settle record with that
							// key is removed.
							sqlStruct.SqlString = "DELETE FROM T_RECKONACCOUNTS WHERE SETTLEID=:SETTLEID";
							sqlStruct.ParamFields = new ParamField[] {
																  new ParamField(":SETTLEID","SETTLEID")
															  };
							//删除操作
							dataRow.RejectChanges();
							// The RejectChanges call just above is needed because a Deleted row's
							// current values cannot be read. Restoring the row lets SETTLEID be
							// bound. The row changed is the copy returned by GetChanges, not the
							// caller's row in entityData.
							int nRetDel = data.ExecuteNonQuery(dataRow, sqlStruct);
							if( nRetDel == 0 )
							{
								ProjectException delException = new LogonException("记录没有删除成功！");
								throw delException;
							}
							break;
						case DataRowState.Modified:
							// SETTLEID is the key in the WHERE clause and is not itself updated.
							// Changing a key value in the DataSet therefore updates whichever row
							// holds the new key value.
							sqlStruct.SqlString = "UPDATE T_RECKONACCOUNTS SET OPERATORID=:OPERATORID,SETTLEDATE=:SETTLEDATE,OPERATEDATE=:OPERATEDATE,SETTLEOPERATORID=:SETTLEOPERATORID,SETTLETYPE=:SETTLETYPE WHERE SETTLEID=:SETTLEID";
							// The bindings list SETTLEID last, matching the order in which its
							// placeholder appears in the statement.
							sqlStruct.ParamFields = new ParamField[]{
																 new ParamField(":OPERATORID","OPERATORID"),
                                                                 new ParamField(":SETTLEDATE","SETTLEDATE"),
                                                                 new ParamField(":OPERATEDATE","OPERATEDATE"),
                                                                 new ParamField(":SETTLEOPERATORID","SETTLEOPERATORID"),
                                                                 new ParamField(":SETTLETYPE","SETTLETYPE"),
                                                                 new ParamField(":SETTLEID","SETTLEID")
									  								 };
							// 修改操作
							int nRetModify = data.ExecuteNonQuery(dataRow, sqlStruct);
							// Zero affected rows, for example when the SETTLEID no longer exists,
							// is reported as an update failure. Nothing in this method calls
							// AcceptChanges on entityData, so the caller's row states stay as they
							// were after a successful run.
							if(  nRetModify == 0 )
							{
								ProjectException modifyEx = new LogonException("记录没有更新成功！");
								throw modifyEx;
							}
							break;
					}		
				}
				
			}
			catch(Exception saveEx)
			{
				ProjectException exception = new LogonException( saveEx.Message, saveEx );
				throw exception;
			}

			
		}
		/// <summary>
		///删除实体
		/// </summary>
        /// <param name="entityData">ReckonAccountsData类型数据</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				// Every row in the table is treated as a delete request, whatever its RowState.
				// The rows must still expose current values, so they should not already be marked
				// Deleted.
				sqlStruct.SqlString = "DELETE FROM T_RECKONACCOUNTS WHERE SETTLEID=:SETTLEID";
				sqlStruct.ParamFields = new ParamField[] {
													  new ParamField(":SETTLEID","SETTLEID")
												  };

				int nRet;
				foreach( DataRow dataRow in entityData.Tables["T_RECKONACCOUNTS"].Rows )
				{
					nRet = data.ExecuteNonQuery(dataRow, sqlStruct);
					// When any row matches nothing, the method stops at that row. Rows deleted
					// before it stay deleted as far as this method is concerned.
					if( nRet == 0 )
					{
						ProjectException moeException = new LogonException("记录没有删除成功！");
						throw moeException;
					}
				} 
			}
			catch(Exception exp)
			{
				ProjectException exception = new LogonException( exp.Message, exp );
				throw exception;
			}
		}
		
		/// <summary>
		/// 删除医生的日结记录
		/// </summary>
		/// <param name="operatorID"></param>
		/// <param name="endSettleDate"></param>
		public void DeleteEntity(string operatorID,string reckonAccountType ,DateTime endSettleDate)
		{
			try
			{
				// SETTLEDATE must equal endSettleDate exactly, including the time part. A record
				// stored at 00:00:00 is not matched by a value carrying a later time on the same
				// day.
				string strSQL = "DELETE FROM T_RECKONACCOUNTS WHERE OPERATORID=:OPERATORID AND SETTLEDATE=:ENDSETTLEDATE AND SETTLETYPE=:RECKONACCOUNTTYPE";
				QueryParameterCollection pc = new QueryParameterCollection(3);
				pc.Add(":OPERATORID",operatorID);
				pc.Add(":RECKONACCOUNTTYPE",reckonAccountType);
				pc.Add(":ENDSETTLEDATE",endSettleDate);

				// The affected-row count is discarded. Unlike deleteEntity, deleting nothing is
				// not reported as an error.
				data.ExecuteNonQuery(strSQL,pc);
			}
			catch(Exception exp)
			{
				ProjectException exception = new LogonException( exp.Message, exp );
				throw exception;
			}

		}

		/// <summary>
		/// 删除医生的日结记录（开始日结日期以后的）
		/// </summary>
		/// <param name="operatorID"></param>
		/// <param name="endSettleDate"></param>
		public void DeleteEntityThanEndTime(string operatorID,string reckonAccountType ,DateTime endSettleDate)
		{
			try
			{
				// The >= comparison removes the record on endSettleDate and every later record for
				// this operator and settle type. A date of day D clears D, D+1 and onward.
				string strSQL = "DELETE FROM T_RECKONACCOUNTS WHERE OPERATORID=:OPERATORID AND SETTLEDATE >= :ENDSETTLEDATE AND SETTLETYPE=:RECKONACCOUNTTYPE";
				QueryParameterCollection pc = new QueryParameterCollection(3);
				pc.Add(":OPERATORID",operatorID);
				pc.Add(":ENDSETTLEDATE",endSettleDate);
				pc.Add(":RECKONACCOUNTTYPE",reckonAccountType);

				data.ExecuteNonQuery(strSQL,pc);
			}
			catch(Exception exp)
			{
				ProjectException exception = new LogonException( exp.Message, exp );
				throw exception;
			}

		}
		/// <summary>
		/// 通过主键查询实体
		/// </summary>
        /// <param name="strKeyValue">SETTLEID类型数据</param>
        /// <returns>查询得到的ReckonAccountsData类型数据</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{	
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string sqlStr = "";
				QueryParameterCollection paramCol;
				ReckonAccountsData entityData = new ReckonAccountsData();
				// The typed ReckonAccountsData is filled under the table name T_RECKONACCOUNTS. A
				// key with no match returns that DataSet with an empty table rather than null.
				sqlStr = "SELECT T_RECKONACCOUNTS.SETTLEID,T_RECKONACCOUNTS.OPERATORID,T_RECKONACCOUNTS.SETTLEDATE,T_RECKONACCOUNTS.OPERATEDATE,T_RECKONACCOUNTS.SETTLEOPERATORID,T_RECKONACCOUNTS.SETTLETYPE from T_RECKONACCOUNTS WHERE SETTLEID=:SETTLEID";		
				paramCol = new QueryParameterCollection(1);
				paramCol.Add(":SETTLEID", strKeyValue);
				data.ExecuteDataset( sqlStr, paramCol, entityData, "T_RECKONACCOUNTS" );
				return entityData;
			}
			catch(Exception moeex)
			{
				ProjectException exception = new LogonException(moeex.Message, moeex );
				throw exception;
			}
		}
		/// <summary>
		/// 通过主键查询实体
		/// </summary>
        /// <param name="KeyValue">用主键构成的ArrayList对象</param>
        /// <returns>查询得到的ReckonAccountsData类型数据</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string sqlStr = "";
				QueryParameterCollection paramCol;
				ReckonAccountsData entityData = new ReckonAccountsData();
				sqlStr = "SELECT T_RECKONACCOUNTS.SETTLEID,T_RECKONACCOUNTS.OPERATORID,T_RECKONACCOUNTS.SETTLEDATE,T_RECKONACCOUNTS.OPERATEDATE,T_RECKONACCOUNTS.SETTLEOPERATORID,T_RECKONACCOUNTS.SETTLETYPE from T_RECKONACCOUNTS WHERE SETTLEID=:SETTLEID";		
				paramCol = new QueryParameterCollection(1);
				// Only the first element of the list is used as the key. An empty list throws on
				// this index, and the exception reaches the caller wrapped.
				paramCol.Add(":SETTLEID", KeyValue[0]);
				data.ExecuteDataset( sqlStr, paramCol, entityData, "T_RECKONACCOUNTS" );
				return entityData;
			}
			catch(Exception moeex)
			{
				ProjectException exception = new LogonException(moeex.Message, moeex );
				throw exception;
			}
		}
		/// <summary>
		///
		/// 查询上次日结的日结时间
		/// </summary>
		/// <param name="operatorid">日结操作员</param>
		/// <param name="settletype">日结类型</param>
		/// <returns>最近日结时间</returns>
		public string FindLastTime(string operatorid,string settletype)
		{
			try
			{
				string strSql = "";
                // The SQL dialect follows the configured database type. Oracle needs the ROWNUM
                // filter on an ordered subquery, while the other branch uses the FETCH FIRST
                // clause. Both return one value.
                if (PersistenceProperty.DatabaseType == DatabaseType.Oracle)
                {
                    // The order is by OPERATEDATE, so the result is the SETTLEDATE of the settle
                    // performed most recently. This is not necessarily the largest SETTLEDATE.
                    strSql = " SELECT * FROM (SELECT T_RECKONACCOUNTS.SETTLEDATE FROM  " +
                        "T_RECKONACCOUNTS WHERE OPERATORID = :OPERATORID AND SETTLETYPE = :SETTLETYPE  " +
                        "ORDER BY OPERATEDATE DESC) WHERE ROWNUM = 1";
                }
                else
                {
                    strSql = " SELECT T_RECKONACCOUNTS.SETTLEDATE FROM  " +
                       "T_RECKONACCOUNTS WHERE OPERATORID = :OPERATORID AND SETTLETYPE = :SETTLETYPE  " +
                       "ORDER BY OPERATEDATE DESC " +
                       "FETCH FIRST 1 ROWS ONLY ";
                }
                QueryParameterCollection objPriParms = new QueryParameterCollection (2);
                objPriParms.Add(":OPERATORID", operatorid);
                objPriParms.Add(":SETTLETYPE", settletype);
				// The first execution only tests for DBNull. The query runs a second time to read
				// the value, so the database sees two round trips.
				if(data.ExecuteScalar(strSql ,objPriParms) != DBNull.Value)
				{
					return Convert.ToString(data.ExecuteScalar(strSql ,objPriParms));
				}
				else
				{
					// Unlike GetMaxAccountTime, which returns null when there is no date, this
					// method gives an empty string when the scalar is DBNull.
					return "";
				}
			}
			catch(Exception exp)
			{
				ProjectException exception = new LogonException( exp.Message, exp );
				throw exception;
			}
		}
		/// <summary>
		/// 能否日结，某个人是否已经日结
		/// </summary>
		/// <param name="settletime">日结日期时间，只含年月日</param>
		/// <param name="operatorID"></param>
		/// <param name="settletype">日结类型</param>
		/// <returns></returns>
		public bool CanLockAccount(DateTime settletime,string operatorID,string settletype)
		{
			string sqlStr = "";
			QueryParameterCollection paramCol = null;
			try
			{
				sqlStr ="SELECT COUNT(SETTLEID) FROM T_RECKONACCOUNTS WHERE SETTLEDATE >= :STARSETTLEDATE and SETTLEDATE <= :ENDSETTLEDATE AND OPERATORID=:OPERATORID AND SETTLETYPE=:SETTLETYPE";
				paramCol = new QueryParameterCollection(3);
				// The stored time is widened to the whole calendar day. A settletime of day D at
				// 14:30 becomes D 00:00:00 here and D 23:59:59 below. The string round trip
				// depends on Convert.ToDateTime parsing the "yyyy-MM-dd HH:mm:ss" text.
				paramCol.Add(":STARSETTLEDATE", Convert.ToDateTime(settletime.ToString("yyyy-MM-dd")+" 00:00:00"));
				paramCol.Add(":ENDSETTLEDATE", Convert.ToDateTime(settletime.ToString("yyyy-MM-dd")+" 23:59:59"));
				paramCol.Add(":OPERATORID",operatorID);
				paramCol.Add(":SETTLETYPE",settletype);
				// The COUNT is compared as trimmed text. True means the operator has no settle
				// record of this type anywhere inside that day, and any count above zero gives
				// false.
				if (data.ExecuteScalar(sqlStr,paramCol).ToString().Trim()=="0")
					return true;			
				return false;
			}
			catch(Exception exp)
			{
				ProjectException exception = new LogonException( exp.Message, exp );
				throw exception;
			}
		}
         
		/// <summary>
		/// 系统日结检查，某个人在某日期是否已经日结
		/// </summary>
		/// <param name="settletime">日结日期时间，只含年月日</param>
		/// <param name="settleOperator">日结员</param>
		/// <param name="settletype">日结类型</param>
		/// <returns></returns>
		public bool CanSysLockAccount(DateTime settletime,string settleOperator,string settletype)
		{
			string sqlStr = "";
			QueryParameterCollection paramCol = null;
			try
			{
                // This check matches SETTLEDATE exactly rather than by day range. It filters on
                // SETTLEOPERATORID, the operator who performed the settle, instead of OPERATORID
                // as CanLockAccount does.
                sqlStr = "SELECT COUNT(SETTLEID) FROM T_RECKONACCOUNTS WHERE SETTLEDATE=:SETTLEDATE AND SETTLEOPERATORID=:SETTLEOPERATORID AND SETTLETYPE=:SETTLETYPE";
				paramCol = new QueryParameterCollection(3);
				paramCol.Add(":SETTLEDATE",settletime); 
				paramCol.Add(":SETTLEOPERATORID",settleOperator);
				paramCol.Add(":SETTLETYPE",settletype);
				if (data.ExecuteScalar(sqlStr,paramCol).ToString().Trim()=="0")
					return true;			
				return false;
			}
			catch(Exception exp)
			{
				ProjectException exception = new LogonException( exp.Message, exp );
				throw exception;
			}
		}
		/// <summary>
		/// 判断该用户是否日结过
		/// </summary>
		/// <param name="operatorID">操作员ID</param>
		/// <param name="settletype">日结类型</param>
		/// <returns></returns>
		public bool CanChargeAccount(string operatorID,string settletype)
		{
			string sqlStr = "";
			QueryParameterCollection paramCol = null;
			
			try
			{ 
				// MAX returns one row even when nothing matches, and its value is then DBNull.
				sqlStr = "SELECT max(SETTLEDATE) FROM T_RECKONACCOUNTS WHERE OPERATORID=:OPERATORID AND SETTLETYPE=:SETTLETYPE";
				paramCol = new QueryParameterCollection(2);
				paramCol.Add(":OPERATORID",operatorID);
                paramCol.Add(":SETTLETYPE", settletype);

				object objMaxDate = data.ExecuteScalar(sqlStr,paramCol);
				string strMaxDate;
				// DBNull becomes an empty string, which below means the operator has never settled
				// this type.
				if( objMaxDate is DBNull )
					strMaxDate = "";
				else
					strMaxDate = objMaxDate.ToString();
                
				if ( strMaxDate == "" )
				{
					return true;
				}
				// True when the clock is past the latest settle date. With a latest SETTLEDATE of
				// day D 00:00:00, a call on day D at 09:00 returns true. It returns false only
				// when the stored date is at or after the current moment.
				if ( System.DateTime.Now > Convert.ToDateTime(strMaxDate) )
				{
					return true;
				}
               
				return false;
			}
			catch(Exception exp)
			{
				ProjectException exception = new LogonException( exp.Message, exp );
				throw exception;
			}
		}
        

		/// <summary>
		/// 判断该用户在操作时间日结过没有，用于退出之类的操作
		/// </summary>
		/// <param name="operatorID">操作员ID</param>
        /// <param name="strOperatorTime">操作时间</param>
		/// <param name="settletype">日结类型</param>
		/// <returns></returns>
		public bool CanChargeAccount(string operatorID,string strOperatorTime, string settletype)
		{
			string sqlStr = "";
			QueryParameterCollection paramCol = null;
			
			try
			{ 
				sqlStr = "SELECT max(SETTLEDATE) FROM T_RECKONACCOUNTS WHERE OPERATORID=:OPERATORID AND SETTLETYPE=:SETTLETYPE";
				paramCol = new QueryParameterCollection(2);
				paramCol.Add(":OPERATORID",operatorID);
                paramCol.Add(":SETTLETYPE", settletype);

				object objMaxDate = data.ExecuteScalar(sqlStr,paramCol);
				string strMaxDate;
				if( objMaxDate is DBNull )
					strMaxDate = "";
				else
					strMaxDate = objMaxDate.ToString();
                
				if ( strMaxDate == "" )
				{
					return true;
				}
                // Same decision as the overload above, but against the supplied operation time.
                // strOperatorTime must parse with Convert.ToDateTime, and text that fails to parse
                // throws a FormatException, which reaches the caller wrapped. An operation time
                // equal to the latest settle date returns false.
                if (Convert.ToDateTime(strOperatorTime) > Convert.ToDateTime(strMaxDate))
				{
					return true;
				}
               
				return false;
			}
			catch(Exception exp)
			{
				ProjectException exception = new LogonException( exp.Message, exp );
				throw exception;
			}
		}
        
		/// <summary>
		/// 判断该用户是否日结过，如果日结则取得日结时间
		/// </summary>
		/// <param name="operatorID"></param>
		/// <returns></returns>
		public DataSet GetChargeAccount(string operatorID,string settletype)
		{
			// Returns every SETTLEDATE for the operator and type with the newest first. The table
			// is empty when the operator has never settled.
			string sqlStr = "SELECT SETTLEDATE FROM T_RECKONACCOUNTS WHERE OPERATORID=:OPERATORID AND SETTLETYPE=:SETTLETYPE  ORDER BY SETTLEDATE DESC";
			QueryParameterCollection paramCol = new QueryParameterCollection(2);
			DataSet ds = new DataSet();
			try
			{
				paramCol.Add(":OPERATORID",operatorID);
				paramCol.Add(":SETTLETYPE",settletype);
				return data.ExecuteDataset(sqlStr,paramCol,ds,"T_RECKONACCOUNTS");
			}
			catch(Exception exp)
			{
				ProjectException exception = new LogonException( exp.Message, exp );
				throw exception;
			}
		}
	    /// <summary>
	    /// 获取最大的日结日期
	    /// </summary>
	    /// <param name="operatorID">操作人员</param>
	    /// <param name="settletype">日结类型</param>
	    /// <returns>该医生发生的最大的日结日期</returns>
		public string GetMaxAccountTime(string operatorID,string settletype)
		{
			string sqlStr = string.Empty;
			// MAX yields exactly one row, so the row-count check below passes whenever the query
			// succeeds. The empty-text test is what detects the no-settle case.
			string sqlStr1 = "SELECT MAX(SETTLEDATE) AS SETTLEDATE FROM T_RECKONACCOUNTS WHERE OPERATORID=:OPERATORID AND SETTLETYPE=:SETTLETYPE";
			QueryParameterCollection paramCol = new QueryParameterCollection(2);
			DataSet ds = new DataSet();
			try
			{
				paramCol.Add(":OPERATORID",operatorID);
				paramCol.Add(":SETTLETYPE",settletype);
				data.ExecuteDataset(sqlStr1,paramCol,ds);
				if(ds.Tables[0].Rows.Count >0)
				{
					// An empty SETTLEDATE cell maps to null, not to "", so callers must test for
					// null.
					if(ds.Tables[0].Rows[0]["SETTLEDATE"].ToString().Trim()=="")
						sqlStr = null;
					else
						sqlStr = ds.Tables[0].Rows[0]["SETTLEDATE"].ToString();
				}
				else
				{
					sqlStr = null;
				}
				return sqlStr;
			}
			catch(Exception exp)
			{
				ProjectException exception = new LogonException( exp.Message, exp );
				throw exception;
			}
		}

		/// <summary>
		/// 获取最早的操作时间
		/// </summary>
		/// <param name="operatorID">操作人</param>
		/// <returns>最早的操作时间</returns>
		public string GetOneAccountTime(string operatorID,string settletype)
		{
			string sqlStr = string.Empty;
			string sqlStr1 = string.Empty;
			// The settle type "门诊" draws operation times from the detail-account and register
			// tables. Any other value uses the three tables in the else branch.
			if(settletype.Trim()=="门诊")
			{
                // UNION ALL keeps duplicate times, which cannot change a MIN but avoids a sort.
                sqlStr1 = " SELECT MIN(OPERATEDATE) AS OPERATEDATE FROM (" +
                    " SELECT OPERATEDATE FROM D_DETAIL_ACCOUNT WHERE OPERATORID=:OPERATORID" +
                    " UNION ALL" +
                    " SELECT OPERATEDATE FROM T_REGISTER_INFO WHERE OPERATORID=:OPERATORID) T ";
			}
			else
			{
                // The leave-hospital table is merged under the alias OPERATEDATE, and its operator
                // column LEAVEHOSOPERATORID is filtered by the same placeholder.
                sqlStr1 = " SELECT MIN(OPERATEDATE) AS OPERATEDATE " +
                    " FROM (" +
                    " SELECT OPERATEDATE FROM H_ADVANCE_RECORD WHERE OPERATORID = :OPERATORID" +
                    " UNION ALL" +
                    " SELECT OPERATEDATE FROM H_DEAL_ADVANCE WHERE OPERATORID = :OPERATORID" +
                    " UNION ALL" +
                    " SELECT LEAVEHOSTRANSACTDATE AS OPERATEDATE FROM H_LEAVEHOS_RECORD WHERE LEAVEHOSOPERATORID = :OPERATORID" +
                    " ) T ";
			}

			QueryParameterCollection paramCol = new QueryParameterCollection(1);
			DataSet ds = new DataSet();
			try
			{
                // The single :OPERATORID parameter fills every occurrence of that placeholder in
                // the union, so it must be bound by name.
                paramCol.Add(":OPERATORID", operatorID);
				data.ExecuteDataset(sqlStr1,paramCol,ds);
				if(ds.Tables[0].Rows.Count >0)
				{
					// When this operator has no operation at all, the same sources are queried
					// again without the operator filter. The result is then the earliest time
					// across all operators.
					if(ds.Tables[0].Rows[0]["OPERATEDATE"].ToString().Trim()=="")
					{
						if(settletype.Trim()=="门诊")
						{
                            sqlStr1 = " SELECT MIN(OPERATEDATE) AS OPERATEDATE FROM (" +
                                " SELECT OPERATEDATE FROM D_DETAIL_ACCOUNT" +
                                " UNION ALL" +
                                " SELECT OPERATEDATE FROM T_REGISTER_INFO) T ";
						}
						else
						{
                            sqlStr1 = " SELECT MIN(OPERATEDATE) AS OPERATEDATE " +
                                " FROM (" +
                                " SELECT OPERATEDATE FROM H_ADVANCE_RECORD" +
                                " UNION ALL" +
                                " SELECT OPERATEDATE FROM H_DEAL_ADVANCE" +
                                " UNION ALL" +
                                " SELECT LEAVEHOSTRANSACTDATE AS OPERATEDATE FROM H_LEAVEHOS_RECORD" +
                                " ) T ";
						}

						DataSet ds1 = new DataSet();
						// The fallback query has no parameters and uses the overload without a
						// parameter collection.
						data.ExecuteDataset(sqlStr1,ds1);
						if(ds1.Tables[0].Rows.Count >0)
						{
							if(ds1.Tables[0].Rows[0]["OPERATEDATE"].ToString().Trim()=="")
							{
								sqlStr = null;
							}
							else
							{
								sqlStr = ds1.Tables[0].Rows[0]["OPERATEDATE"].ToString();
							}
						}
						else
						{
							sqlStr = null;
						}
					}
					else
						sqlStr = ds.Tables[0].Rows[0]["OPERATEDATE"].ToString();
				}
				else
				{
					sqlStr = null;
				}
				// The result is null when neither the operator query nor the all-operator fallback
				// finds any time. Otherwise it is the earliest OPERATEDATE rendered as a string.
				return sqlStr;
			}
			catch(Exception exp)
			{
				ProjectException exception = new LogonException( exp.Message, exp );
				throw exception;
			}
		}
		/// <summary>
		/// 取操作员第一次与最后一次操作之间使用过的发票
		/// </summary>
        /// <param name="operatorID">操作员</param>
        /// <param name="jzsj">操作日期</param>
        /// <param name="settletype">日结类型</param>
        /// <returns>发票的DataSet结果集</returns>
		public DataSet GetInvoiceUserTime(string operatorID,string jzsj,string settletype)
		{
			string sqlStr = string.Empty;
			string sqlstr2 = string.Empty;
			string starttime = string.Empty;
			DataSet dsMax = new DataSet();
			QueryParameterCollection paramCol= new QueryParameterCollection();
			try
			{
				if(settletype.Trim()=="门诊")
				{ 
                    // For "门诊", this lists invoices from detail-account rows flagged CANCELMARK=1
                    // that were operated at or before the end time.
                    sqlStr = "SELECT INVOICEID,OPERATEDATE FROM D_DETAIL_ACCOUNT WHERE OPERATORID=:OPERATORID AND OPERATEDATE<=:ENDTIME AND CANCELMARK=1 ";
				}
				else
				{ 
					// UNION, unlike the UNION ALL used elsewhere here, drops identical INVOICEID
					// and OPERATEDATE pairs. The advance-record receipt number is aliased to
					// INVOICEID so both parts share one column list.
					sqlStr="SELECT INVOICEID,OPERATEDATE FROM H_BALANCE_RECORD WHERE OPERATORID=:OPERATORID AND OPERATEDATE<=:ENDTIME " +
						" UNION " +
                        "SELECT RECEIPTID AS INVOICEID,OPERATEDATE  FROM H_ADVANCE_RECORD WHERE OPERATORID=:OPERATORID AND OPERATEDATE<=:ENDTIME AND CANCELMARK=1  ";
				}
				paramCol.Add(":OPERATORID",operatorID);
				// jzsj is bound as a string, so the database performs the comparison with
				// OPERATEDATE. Both :OPERATORID and :ENDTIME appear twice in the non-"门诊" query
				// and are filled by these single entries.
				paramCol.Add(":ENDTIME",jzsj);
				data.ExecuteDataset(sqlStr,paramCol,dsMax);
                return dsMax;
			}
			catch(Exception exp)
			{
				ProjectException exception = new LogonException( exp.Message, exp );
				throw exception;
			}
		}
       
		/// <summary>
		/// 得到日结日期大于指定日期(按天)的全部日结日期
		/// </summary>
		/// <param name="SettleDate">指定日期</param>
		/// <returns>DataSet</returns>
		public DataSet FindAllSettleDate(DateTime SettleDate, string settletype)
		{
			try
			{
				string strSql = "";
                DataSet ds = new DataSet ();
				QueryParameterCollection objPriParms = null;

                // No operator filter applies, so the result holds every distinct settle date on or
                // after SettleDate for this type, across all operators.
                strSql = "SELECT DISTINCT SETTLEDATE FROM T_RECKONACCOUNTS WHERE SETTLEDATE >=:SettleDate AND SETTLETYPE=:SETTLETYPE";
                objPriParms = new QueryParameterCollection(2);
                objPriParms.Add(":SETTLEDATE", SettleDate);
                objPriParms.Add(":SETTLETYPE", settletype);
                data.ExecuteDataset(strSql, objPriParms, ds);
                return ds;
			}
			catch(Exception exp)
			{
				ProjectException exception = new LogonException( exp.Message, exp );
				throw exception;
			}
		}
		/// <summary>
		/// 获取所有日结日期信息
		/// </summary>
		/// <param name="operatorid">操作员</param>
		/// <param name="settletype">日结类型</param>
		/// <returns>日结信息</returns>
		public DataSet FindAllSettle(string operatorid,string settletype)
		{
			try
			{
				string strSql = "";
				DataSet ds = new DataSet ();
				QueryParameterCollection objPriParms = null;
		
					// The ordering matches FindLastTime, so the first row here is the record whose
					// SETTLEDATE that method returns.
					strSql = "SELECT * FROM T_RECKONACCOUNTS WHERE OPERATORID = :OPERATORID AND SETTLETYPE=:SETTLETYPE ORDER BY OPERATEDATE DESC";
					objPriParms = new QueryParameterCollection(2);
					objPriParms.Add(":OPERATORID",operatorid);
                    objPriParms.Add(":SETTLETYPE", settletype);
					data.ExecuteDataset(strSql ,objPriParms,ds);
				
				return ds;
			}
			catch(Exception exp)
			{
				ProjectException exception = new LogonException( exp.Message, exp );
				throw exception;
			}	
			
		}
		
		/// <summary>
		/// 判断日结日期时间能否作废退回
		/// </summary>
		/// <param name="invoiceDate">日结日期时间，只含年月日</param>
		/// <param name="settletype">日结类型</param>
		/// <param name="operatorID">操作员</param>		
		/// <returns>该日期及以后有日结记录返回"2"，否则返回"3"</returns>
		public string DetermineInvalid(DateTime invoiceDate,string settletype,string operatorID)
		{
			try
			{
				string sqlStr = "";
				QueryParameterCollection paramCol = null;

                // The count covers records dated on or after invoiceDate for this operator and
                // type.
                sqlStr = "SELECT COUNT(SETTLEDATE) FROM T_RECKONACCOUNTS WHERE SETTLEDATE >=:INVOICEDATE AND SETTLETYPE=:SETTLETYPE AND OPERATORID=:OPERATORID";
                paramCol = new QueryParameterCollection(3);
                paramCol.Add(":INVOICEDATE", invoiceDate);
                paramCol.Add(":SETTLETYPE", settletype);
                paramCol.Add(":OPERATORID", operatorID);
				// Any count above zero gives "2", and a count of zero gives "3".
				int count =Convert.ToInt32(data.ExecuteScalar(sqlStr,paramCol));
				if(count>0)
				{
					return "2";
				}
				else
				{
					return "3";
				}
			}
			catch(Exception exp)
			{
				ProjectException exception = new LogonException( exp.Message, exp );
				throw exception;
			}
		}
		
		/// <summary>
		/// 判断给定的日结日期能否退回或作废
		/// </summary>
		/// <param name="invoiceTime">日结日期</param>
		/// <param name="operatorID">操作员</param>
		/// <param name="settleType">日结类型</param>
		/// <returns></returns>
		public string ReturnOrNullify(DateTime invoiceTime, string operatorID,string settleType)
		{
			string sqlStr="";
			QueryParameterCollection paramCol=null;
			try
			{
				sqlStr="SELECT max(SETTLEDATE) FROM T_RECKONACCOUNTS WHERE OPERATORID=:OPERATORID AND SETTLETYPE=:SETTLETYPE";
				paramCol=new QueryParameterCollection(2);
				paramCol.Add(":OPERATORID",operatorID);
                paramCol.Add(":SETTLETYPE", settleType);
				// Trace: with no settle record, the result is "3". When invoiceTime is later than
				// the latest settle date, it is also "3". Otherwise, when the current time is past
				// that latest date, it is "2". For example, a latest date of D, an invoice on D-1
				// and a call on D+1 give "2". Any remaining case falls to "3".
				object objMaxDate=data.ExecuteScalar(sqlStr,paramCol);
				string strMaxDate;
				if( objMaxDate is DBNull )
					strMaxDate = "";
				else
					strMaxDate = objMaxDate.ToString();
				//如果没有日结
				if(strMaxDate == "")
				{
					return "3";  //未日结
				}
				//如果大于当前日结日期
				if(invoiceTime > Convert.ToDateTime(strMaxDate))
				{
					return "3";  
				}

				//如果在当前日结日期之后
				if( System.DateTime.Now > Convert.ToDateTime(strMaxDate))
				{
					return "2";//作废
				}
				return "3"; //判定失败
			}
			catch(Exception exp)
			{
				ProjectException exception = new LogonException( exp.Message, exp );
				throw exception;
			}
		}

        /// <summary>
        /// 查询该发票在操作时间之后有没有进行结算操作
        /// </summary>
        /// <remarks>
        /// ①1、住院挂号退回没有进行日结检查验证，导致用户日结操作后造成生成不了日结凭证或医生财务收入表异常，如果日结操作之后退回过将导致日结表中该医生该日结日期无数据。
        ///2、结算操作会生产医生财务明细，而挂号不会生产财务明细。so,判定挂号对应的住院挂号退回时要考虑日结时间之后有没有进行结算操作
        /// 执行语句：
        /// ①--取对应出院记录的操作时间 
        /// select a.inhosid,a.currentinhosmark,max(d.operatedate) from H_BALANCE_RECORD a,h_balance_detail  b,h_inhosinfo c,H_LEAVEHOS_RECORD d where a.invoiceid='1801477' and a.inhosid = b.inhosid and a.currentinhosmark = b.currentinhosmark and a.inhosid = c.inhosid and a.currentinhosmark = c.currentinhosmark and a.inhosid = d.inhosid and a.currentinhosmark = d.currentinhosmark group by a.inhosid,a.currentinhosmark;
        ///
        /// ②--取对应发票号的作废操作时间
        /// select a.invoiceid,max(b.operatedate) from H_BALANCE_RECORD a,T_INVOICEUSEDETAIL b where a.invoiceid='1801477' and a.invoiceid=b.currentinvoice and b.invoicestate=0 and b.invoicetype='出院发票'  and a.operatetype <> 4  group by a.invoiceid;
        ///
        /// ③-- 取对应日结操作时间
        /// select max(settledate) from t_reckonaccounts where settledate > @出院操作时间 and settledate < @操作时间 and settletype='住院';
        /// </remarks>
        /// <param name="invoiceid"></param>
        /// <returns></returns>
        public bool IsReckonAfterInvoiceUsed(string invoiceid, string operatorid)
        {
            string strSql = "";
            QueryParameterCollection objParams = null;
            try
            {
                //①--取对应出院记录的操作时间 
                strSql = " SELECT HLR.LEAVEHOSTRANSACTDATE FROM H_BALANCE_RECORD HBR,H_LEAVEHOS_RECORD HLR WHERE HBR.INHOSID=HLR.INHOSID " +
                    " AND HBR.CURRENTINHOSMARK=HLR.CURRENTINHOSMARK AND HBR.INVOICEID = @INVOICEID ";
                // One collection serves the first two queries, which both need only @INVOICEID. It
                // is cleared before the third query.
                objParams = new QueryParameterCollection();
                objParams.Add("@INVOICEID",invoiceid);
                object objLeaveHosDate = data.ExecuteScalar(strSql, objParams);
                // A missing leave-hospital record stops the check with a LogonException. The catch
                // below rewraps that exception.
                if (objLeaveHosDate == null || objLeaveHosDate == DBNull.Value)
                {
                    // 数据错误
                    throw new LogonException("数据错误，当前发票号" + invoiceid + ",无对应出院记录！",new Exception ());
                }
                //②--取对应发票号的作废操作时间
                strSql = " SELECT TIU.OPERATEDATE FROM H_BALANCE_RECORD HBR,T_INVOICEUSEDETAIL TIU WHERE TIU.CURRENTINVOICE=HBR.INVOICEID " +
                    " AND TIU.INVOICESTATE=0 AND TIU.INVOICETYPE='出院发票' AND HBR.OPERATETYPE<>4 AND HBR.INVOICEID=@INVOICEID ";
                // The @INVOICEID value bound for the first query is reused here unchanged.
                object objNullifyDate = data.ExecuteScalar(strSql, objParams);
                // Clearing here is required because the count query uses a different parameter
                // set. The old @INVOICEID entry must not remain alongside the new ones.
                objParams.Clear ();

                DateTime dtLeaveHosDate = Convert.ToDateTime(objLeaveHosDate);
                DateTime dtNullifyDate;
                // 进行出院日期大于作废时间和当前系统时间比较
                if (objNullifyDate != DBNull.Value)
                {
                    // 取较大日期
                    dtNullifyDate = Convert.ToDateTime(objNullifyDate);
                    // The window starts at the later of the leave-hospital date and the void date.
                    // With a leave date of day D and a void on D+2, the window runs from D+2 to
                    // now.
                    if (dtLeaveHosDate > dtNullifyDate)
                    {
                        objParams.Add("@OPERATORID", operatorid);
                        objParams.Add("@STARTTIME", dtLeaveHosDate);
                        objParams.Add("@ENDTIME",System.DateTime.Now);
                    }
                    else
                    {
                        objParams.Add("@OPERATORID", operatorid);
                        objParams.Add("@STARTTIME",dtNullifyDate);
                        objParams.Add("@ENDTIME",System.DateTime.Now);
                    }
                }
                else
                {
                    // When no void date exists, the window starts at the leave-hospital date.
                    objParams.Add("@OPERATORID", operatorid);
                    objParams.Add("@STARTTIME", dtLeaveHosDate);
                    objParams.Add("@ENDTIME", System.DateTime.Now);
                }
                //③-- 取对应日结操作时间
                strSql = " SELECT COUNT(*) FROM T_RECKONACCOUNTS WHERE SETTLEOPERATORID=@OPERATORID AND SETTLEDATE>@STARTTIME AND SETTLEDATE<@ENDTIME AND SETTLETYPE='住院' ";
                // Only settle records of type '住院' count, matched on the settling operator and
                // strictly inside the window. A record exactly at the start time is excluded.
                object objComtecate = data.ExecuteScalar(strSql, objParams);
                // True means a settle was performed after the later of the two event times.
                if (System.Convert.ToInt32(objComtecate) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception objEx)
            {
                ProjectException exception = new LogonException(objEx.Message, objEx);
                throw exception;
            }
        }

        /// <summary>
        /// 查询指定医生指定时间的日结信息
        /// </summary>
        /// <param name="operatorID">医生操作员号</param>
        /// <param name="settleType">日结类型包括门诊,住院</param>
        /// <param name="settleDate">日结时间</param>
        /// <returns>根据结果集获取操作员姓名和所进行日结的时间</returns>
        public DataSet GetOperatorInfo(string operatorID, string settleType, DateTime settleDate)
        {
            DataSet ds = new DataSet();
            // T_OPERATOR is joined on SETTLEOPERATORID, so the names returned belong to whoever
            // performed the settle, not to the operator being settled.
            string strSql = " SELECT OPERATORNAME,OPERATEDATE " +
                " FROM T_OPERATOR,T_RECKONACCOUNTS " +
                " WHERE " +
                " T_OPERATOR.OPERATORID=T_RECKONACCOUNTS.SETTLEOPERATORID AND T_RECKONACCOUNTS.SETTLEDATE = :SETTLEDATE " +
                " AND T_RECKONACCOUNTS.OPERATORID = :OPERATORID AND T_RECKONACCOUNTS.SETTLETYPE = :SETTLETYPE ";
            QueryParameterCollection qc = new QueryParameterCollection(3);
            try
            {
                qc.Add(":SETTLEDATE", settleDate);
                qc.Add(":OPERATORID", operatorID);
                qc.Add(":SETTLETYPE", settleType);
                // SETTLEDATE is matched exactly. The DataSet holds an empty table when nothing
                // matches.
                return data.ExecuteDataset(strSql, qc, ds);
            }
            catch (Exception objEx)
            {
                ProjectException exception = new LogonException(objEx.Message, objEx);
                throw exception;
            }
        }
        
	}
}
