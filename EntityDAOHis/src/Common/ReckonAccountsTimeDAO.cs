/*
 * Reads and writes operator settlement periods in T_RECKONACCOUNTS_TIME. Each row holds an
 * operator, a start and end time, a settlement type and an ACCOUNTMARK flag that is 0 or 1. Every
 * method that touches the database builds its own SQL with colon-prefixed named parameters, runs
 * it through the injected IDataAccess, and rewraps any exception as a LogonException that keeps
 * the original message. UpdateReckonAccountMark moves unmarked rows to mark 1 and stamps
 * PHARMACYBALANCETIME. The finder overloads then split records by that mark, and one date-based
 * overload filters on the stamped time.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityData.His.Common;


namespace EntityDAO.His.Common
{
	/// <summary>
	/// Holds no state besides the data-access object, so every call is independent and builds a
	/// fresh SQL string and parameter collection.
	/// </summary>
	public class ReckonAccountsTimeDAO : Sylatro.Framework.IEntityDAO
	{
		/// <summary>
		/// Runs every statement in this class. Only the second constructor sets it; the
		/// parameterless constructor leaves it null.
		/// </summary>
		private IDataAccess data;

		public ReckonAccountsTimeDAO()
		{}
		public ReckonAccountsTimeDAO(Sylatro.Data.IDataAccess data) 
		{
			this.data = data;
		}
		#region IDataOpration 成员

		/// <summary>
		/// Inserts each row of the DataSet's T_RECKONACCOUNTS_TIME table as one statement. An empty
		/// table inserts nothing and returns normally. If the table is missing, the indexer returns
		/// null and the foreach fails; that failure is rewrapped as LogonException.
		/// </summary>
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();
				sqlStruct.SqlString="INSERT INTO T_RECKONACCOUNTS_TIME (OPERATORID,STARTTIME,ENDTIME,RECKONACCOUNTSTYPE,ACCOUNTMARK) values (:OPERATORID,:STARTTIME,:ENDTIME,:RECKONACCOUNTSTYPE,:ACCOUNTMARK)";
				// Pairs each SQL placeholder with the DataRow column that supplies its value, so
				// the row must contain all five named columns.
				sqlStruct.ParamFields= new ParamField[]{ 
												new ParamField(":OPERATORID", "OPERATORID"),
												new ParamField(":STARTTIME", "STARTTIME"),
												new ParamField(":ENDTIME", "ENDTIME"),
												new ParamField(":RECKONACCOUNTSTYPE", "RECKONACCOUNTSTYPE"),
												new ParamField(":ACCOUNTMARK", "ACCOUNTMARK")};

				int rows=0;
				foreach( DataRow oDataRow in entityData.Tables["T_RECKONACCOUNTS_TIME"].Rows )
				{
					rows=data.ExecuteNonQuery(oDataRow,sqlStruct);

					// A zero row count stops the loop, so rows after the failing one are not
					// attempted. The LogonException thrown here is caught just below and wrapped
					// again in a second LogonException with the same message.
					if(rows==0)
					{
						throw  new LogonException("记录没有新增成功！");
					}
				}

			}
			catch(Exception eExc)
			{
				throw new LogonException(eExc.Message,eExc);
			}
		}

		public void updateEntity(System.Data.DataSet entityData)
		{
		}

		public void deleteEntity(System.Data.DataSet entityData)
		{
		}
        /// <summary>
        /// Deletes one operator's records of one type whose ENDTIME equals endSettleDate exactly,
        /// time of day included. The affected row count is ignored, so matching nothing is not an
        /// error.
        /// </summary>
        public void DeleteEntity(string operatorID,string reckonAccountType,DateTime endSettleDate)
        {
            try
            {
                string sql = "DELETE FROM T_RECKONACCOUNTS_TIME WHERE OPERATORID=:OPERATORID AND ENDTIME=:ENDSETTLEDATE AND RECKONACCOUNTSTYPE=:RECKONACCOUNTTYPE";
                QueryParameterCollection cols = new QueryParameterCollection(3);
                cols.Add(":OPERATORID", operatorID);
                cols.Add(":RECKONACCOUNTTYPE", reckonAccountType);
                cols.Add(":ENDSETTLEDATE", endSettleDate);
                data.ExecuteNonQuery(sql, cols);
            }
            catch (Exception eExc)
            {
                throw new LogonException(eExc.Message, eExc);
            }
        }
        /// <summary>
        /// Unlike DeleteEntity, uses ENDTIME &gt;= endSettleDate. It therefore removes the period
        /// ending at that moment and every later period for that operator and type.
        /// </summary>
        public void DeleteEntityThanEndTime(string operatorID, string reckonAccountType, DateTime endSettleDate)
        {
            try
            {
                string sql = "DELETE FROM T_RECKONACCOUNTS_TIME WHERE OPERATORID=:OPERATORID AND ENDTIME >=:ENDSETTLEDATE AND RECKONACCOUNTSTYPE=:RECKONACCOUNTTYPE";
                QueryParameterCollection cols = new QueryParameterCollection(3);
                cols.Add(":OPERATORID", operatorID);
                cols.Add(":ENDSETTLEDATE", endSettleDate);
                cols.Add(":RECKONACCOUNTTYPE", reckonAccountType);
                data.ExecuteNonQuery(sql, cols);
            }
            catch (Exception eExc)
            {
                throw new LogonException(eExc.Message, eExc);
            }
        }
		#endregion

		#region IDataOpration 成员

		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			return null;
		}
		public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			return null;
		}
		
		/// <summary>
		/// Returns the newest rows by ENDTIME, with Days used as a row count. A non-numeric Days
		/// makes Convert.ToInt32 throw a FormatException, which is rewrapped; a null Days converts
		/// to 0. The count is concatenated into the SQL rather than bound, which is possible
		/// because it is already an int.
		/// </summary>
		public System.Data.DataSet FindCustomByOperatorAndDays(string OperatorID,string ReckonAccountType,string Days)
		{
			try
			{
                string sql = string.Empty;
                int rowCount = Convert.ToInt32(Days);
                // Each database limits rows differently. For example, Days "7" gives TOP 7 on SQL
                // Server, ROWNUM <= 7 on Oracle, and FETCH FIRST 7 ROWS ONLY otherwise.
                if (Sylatro.Data.PersistenceProperty.DatabaseType == DatabaseType.SqlServer)
                {
                    sql = "SELECT top " + rowCount + " * FROM T_RECKONACCOUNTS_TIME WHERE OPERATORID = :OPERATORID AND RECKONACCOUNTSTYPE = :RECKONACCOUNTTYPE " +
                          " ORDER BY ENDTIME DESC";
                }
                else if (Sylatro.Data.PersistenceProperty.DatabaseType == DatabaseType.Oracle)
                {
					// Oracle numbers rows with ROWNUM before its ORDER BY is applied, so the sort
					// sits in the inner query and the limit in the outer one.
					sql = " SELECT * FROM (SELECT * FROM T_RECKONACCOUNTS_TIME WHERE OPERATORID = :OPERATORID AND RECKONACCOUNTSTYPE = :RECKONACCOUNTTYPE " +
						" ORDER BY ENDTIME DESC) WHERE ROWNUM <= " + rowCount;
                }
                else
                {
                    sql = "SELECT * FROM T_RECKONACCOUNTS_TIME WHERE OPERATORID = :OPERATORID AND RECKONACCOUNTSTYPE = :RECKONACCOUNTTYPE " +
                          " ORDER BY ENDTIME DESC FETCH FIRST " + rowCount + " ROWS ONLY";
                }
				// Fills a typed ReckonAccountsTimeData under the table name T_RECKONACCOUNTS_TIME,
				// unlike most methods here, which return a plain DataSet.
				ReckonAccountsTimeData reckonAccountsTimeDataSet = new ReckonAccountsTimeData();
				QueryParameterCollection cols = new QueryParameterCollection(2);
				cols.Add(":OPERATORID",OperatorID);
				cols.Add(":RECKONACCOUNTTYPE",ReckonAccountType);

				data.ExecuteDataset(sql,cols,reckonAccountsTimeDataSet,"T_RECKONACCOUNTS_TIME");
				return reckonAccountsTimeDataSet;
			}
			catch(Exception eExc)
			{
				throw new LogonException(eExc.Message,eExc);
			}
		}
		/// <summary>
		/// 查询所有结账记录基本信息
		/// </summary>
		/// <param name="reckonAccountType"></param>
		/// <returns></returns>
		public DataSet FindReckonAccountInfo(string reckonAccountType,DateTime balanceDate,int accountMark)
		{
			try
			{
				string sql = string.Empty;
				DataSet oDst = new DataSet();

				QueryParameterCollection cols = new QueryParameterCollection();

                // Inner-joins T_OPERATOR, so records whose operator has no T_OPERATOR row are
                // dropped. The filter compares the calendar day of PHARMACYBALANCETIME, the column
                // set by UpdateReckonAccountMark, with balanceDate. GROUP BY over every selected
                // column collapses duplicate period and operator rows.
                sql = "SELECT T.STARTTIME,T.ENDTIME,"
                    + "T1.OPERATORNAME,T1.CODENO,T1.OPERATORID "
                    + " FROM T_RECKONACCOUNTS_TIME T,"
                    + "T_OPERATOR AS T1 "
                    + " WHERE RECKONACCOUNTSTYPE = :RECKONACCOUNTTYPE AND ACCOUNTMARK = :ACCOUNTMARK"
                    + "	AND T.OPERATORID = T1.OPERATORID and Date(PHARMACYBALANCETIME) = :BALANCEDATE GROUP BY T.STARTTIME,T.ENDTIME,"
                    + "T1.OPERATORID,T1.OPERATORNAME,T1.CODENO";

				cols.Add(":RECKONACCOUNTTYPE",reckonAccountType);
				// Dropping the time part lets a value such as 15:30 on a given day match any
				// balance time stamped on that day.
				cols.Add(":BALANCEDATE",balanceDate.Date);
				cols.Add(":ACCOUNTMARK",accountMark);

				data.ExecuteDataset(sql,cols,oDst,"T_RECKONACCOUNTS_TIME");

				return oDst;
			}
			catch(Exception eExc)
			{
				throw new LogonException(eExc.Message,eExc);
			}
		}
		/// <summary>
		/// Gives one row per operator. STARTTIME and ENDTIME are separate maxima over that
		/// operator's rows with the given mark, so they need not come from the same record.
		/// </summary>
		public DataSet FindReckonAccountInfo(string reckonAccountType,int accountMark)
		{
			try
			{
				string sql = string.Empty;
				DataSet oDst = new DataSet();

				QueryParameterCollection cols = new QueryParameterCollection(2);
                sql = "SELECT MAX(T.STARTTIME) AS STARTTIME,MAX(T.ENDTIME) AS ENDTIME,"
                    + "T1.OPERATORNAME,T1.CODENO,T1.OPERATORID "
                    + " FROM T_RECKONACCOUNTS_TIME T,"
                    + "T_OPERATOR AS T1 "
                    + " WHERE RECKONACCOUNTSTYPE = :RECKONACCOUNTTYPE AND ACCOUNTMARK = :ACCOUNTMARK"
                    + " AND T.OPERATORID = T1.OPERATORID GROUP BY T1.OPERATORID,"
                    + "T1.OPERATORNAME,T1.CODENO";

				cols.Add(":RECKONACCOUNTTYPE",reckonAccountType);
				cols.Add(":ACCOUNTMARK",accountMark);

				data.ExecuteDataset(sql,cols,oDst,"T_RECKONACCOUNTS_TIME");

				return oDst;
			}
			catch(Exception eExc)
			{
				throw new LogonException(eExc.Message,eExc);
			}
		}

		/// <summary>
		/// Returns every column of one operator's records with the given mark, with no ORDER BY and
		/// no table name passed to the fill.
		/// </summary>
		public DataSet FindOperatorReckonAccountInfo(string operatorId,int accountMark)
		{
			try
			{
				string sql = string.Empty;
				DataSet oDst = new DataSet();

				QueryParameterCollection cols = new QueryParameterCollection(2);
				sql = "SELECT * FROM T_RECKONACCOUNTS_TIME WHERE ACCOUNTMARK = :ACCOUNTMARK AND OPERATORID = :OPERATORID";

                cols.Add(":OPERATORID", operatorId);
                cols.Add(":ACCOUNTMARK",accountMark);
				data.ExecuteDataset(sql,cols,oDst);

				return oDst;
			}
			catch(Exception eExc)
			{
				throw new LogonException(eExc.Message,eExc);
			}
		}

		/// <summary>
		/// Marks all of the operator's unmarked records of this type in one statement and gives
		/// them the same PHARMACYBALANCETIME.
		/// </summary>
		public void UpdateReckonAccountMark(string operatorId,string reckonAccountsType,DateTime pharmacyBalanceTime)
		{
			int count;
			try
			{
				string sql = string.Empty;

				QueryParameterCollection cols = new QueryParameterCollection(2);
				sql = "UPDATE T_RECKONACCOUNTS_TIME SET ACCOUNTMARK = 1,PHARMACYBALANCETIME = :PHARMACYBALANCETIME WHERE OPERATORID = :OPERATORID AND ACCOUNTMARK = 0 and RECKONACCOUNTSTYPE = :RECKONACCOUNTSTYPE";

                cols.Add(":OPERATORID", operatorId);
                cols.Add(":RECKONACCOUNTSTYPE", reckonAccountsType);
				cols.Add(":PHARMACYBALANCETIME",pharmacyBalanceTime);

				count=data.ExecuteNonQuery(sql,cols);

				// When nothing has mark 0 this throws. A second call for the same operator and
				// type, with no new records inserted in between, therefore fails.
				if(0 == count)
				{
					throw new Exception("数据更新失败！");
				}
			}
			catch(Exception eExc)
			{
				throw new LogonException(eExc.Message,eExc);
			}
		}

		/// <summary>
		/// Returns distinct start/end pairs of this type across all operators that end at or after
		/// SettleDate. GROUP BY merges the same period recorded by several operators into one row.
		/// </summary>
		public System.Data.DataSet FindAllSettleDateByDays(DateTime SettleDate, string settletype)
		{
			try
			{
				string sql = "";

				DataSet oDst = new DataSet();

				QueryParameterCollection cols=null;
				
					sql = "SELECT STARTTIME,ENDTIME FROM T_RECKONACCOUNTS_TIME WHERE ENDTIME >=:SETTLEDATE "
						+ " AND RECKONACCOUNTSTYPE=:SETTLETYPE GROUP BY STARTTIME,ENDTIME";
					cols= new QueryParameterCollection(2);
					cols.Add(":SETTLEDATE",SettleDate);
					cols.Add(":SETTLETYPE",settletype);
				
				data.ExecuteDataset(sql,cols,oDst);

				return oDst;
			}
			catch(Exception eExc)
			{
				throw new LogonException(eExc.Message,eExc);
			}
		}
		
		/// <summary>
		///根据结账的时间点和日结类型查询一条日结记录
		/// </summary>
		/// <param name="endTime"></param>
		/// <param name="operatorID"></param>
		/// <param name="reckonAccountType"></param>
		/// <returns></returns>
		public System.Data.DataSet FindReckonAccountInfo(System.DateTime endTime, string operatorID,
														 string reckonAccountType)
		{
			try
			{
				string sql = "";

				DataSet oDst = new DataSet();

				QueryParameterCollection cols=null;
				
				// Matches on the calendar day of ENDTIME with endTime.Date, so it can return
				// several rows if the operator settled more than once that day.
				sql = "SELECT * FROM T_RECKONACCOUNTS_TIME WHERE DATE(ENDTIME) = :ENDTIME AND OPERATORID = :OPERATORID "
					+ "AND RECKONACCOUNTSTYPE = :RECKONACCOUNTTYPE";
				cols = new QueryParameterCollection(4);
				cols.Add(":ENDTIME", endTime.Date);
				cols.Add(":OPERATORID", operatorID);
				cols.Add(":RECKONACCOUNTTYPE", reckonAccountType);
				data.ExecuteDataset(sql, cols, oDst);

				return oDst;
			}
			catch(Exception eExc)
			{
				throw new LogonException(eExc.Message,eExc);
			}
		}

		/// <summary>
		/// 根据起始时间和结束时间查询一条日结记录
		/// </summary>
		/// <param name="startTime"></param>
		/// <param name="operatorID"></param>
		/// <param name="reckonAccountType"></param>
		/// <returns></returns>
		public System.Data.DataSet FindReckonAccountInfoByStartTime(System.DateTime startTime, string operatorID,
																	string reckonAccountType)
		{
			try
			{
				string sql = "";

				DataSet oDst = new DataSet();

				QueryParameterCollection cols=null;
				
				// Compares STARTTIME exactly, time of day included, unlike the day-based match in
				// the overload above.
				sql = "SELECT * FROM T_RECKONACCOUNTS_TIME WHERE STARTTIME = :STARTTIME AND OPERATORID = :OPERATORID "
					+ "AND RECKONACCOUNTSTYPE = :RECKONACCOUNTTYPE";
				cols = new QueryParameterCollection(4);
				cols.Add(":STARTTIME", startTime);
				cols.Add(":OPERATORID", operatorID);
				cols.Add(":RECKONACCOUNTTYPE", reckonAccountType);
				data.ExecuteDataset(sql, cols, oDst);

				return oDst;
			}
			catch(Exception eExc)
			{
				throw new LogonException(eExc.Message,eExc);
			}
		}

		/// <summary>
		/// 日结预览界面查询所有结账记录基本信息
		/// </summary>
		/// <param name="reckonAccountType">日结类型</param>
		/// <returns></returns>
		public DataSet FindReckonAccountInfoByPreview(string reckonAccountType)
		{
			try
			{
				string sql = string.Empty;
				DataSet oDst = new DataSet();

				QueryParameterCollection cols = new QueryParameterCollection(1);
                // Gives up to two rows per operator. The first is the latest ENDTIME among mark-1
                // records, aliased as STARTTIME; the second is the earliest STARTTIME among mark-0
                // records. UNION also removes a pair if both values are equal, and an operator
                // with records of only one mark gets one row.
                sql = "SELECT MAX(T.ENDTIME) AS STARTTIME,"
                + "T1.OPERATORNAME,T1.CODENO,T1.OPERATORID "
                + " FROM T_RECKONACCOUNTS_TIME T,"
                + "T_OPERATOR AS T1 "
                + " WHERE RECKONACCOUNTSTYPE = :RECKONACCOUNTTYPE AND ACCOUNTMARK = 1"
                + " AND T.OPERATORID = T1.OPERATORID GROUP BY T1.OPERATORID,"
                + "T1.OPERATORNAME,T1.CODENO  UNION "

                + " SELECT MIN(T.STARTTIME) AS STARTTIME,"
                + "T1.OPERATORNAME,T1.CODENO,T1.OPERATORID " 
                + " FROM "
                + " T_RECKONACCOUNTS_TIME T,"
                + "T_OPERATOR AS T1 " 
                + " WHERE RECKONACCOUNTSTYPE = :RECKONACCOUNTTYPE AND T.OPERATORID = T1.OPERATORID AND ACCOUNTMARK=0 GROUP BY T1.OPERATORID,"
                + "T1.OPERATORNAME,T1.CODENO";
                
				cols.Add(":RECKONACCOUNTTYPE",reckonAccountType);

				data.ExecuteDataset(sql,cols,oDst,"T_RECKONACCOUNTS_TIME");

				return oDst;
			}
			catch(Exception eExc)
			{
				throw new LogonException(eExc.Message,eExc);
			}
		}

		/// <summary>
		/// 查询所有结账记录基本信息
		/// </summary>
		/// <param name="reckonAccountType"></param>
		/// <param name="operatorId"></param>
		/// <returns></returns>
		public DataSet FindReckonAccountInfo(string reckonAccountType,string operatorId,int accountMark)
		{
			try
			{
				string sql = string.Empty;
				DataSet oDst = new DataSet();

				QueryParameterCollection cols = new QueryParameterCollection();

				// Returns the latest ENDTIME of one operator's records with the given type and
				// mark. The result is empty if the operator has no such record.
				sql = "SELECT MAX(T.ENDTIME) AS ENDTIME,"
					+ "T1.OPERATORNAME,T1.CODENO,T1.OPERATORID " 
					+ " FROM T_RECKONACCOUNTS_TIME T,"
					+ "T_OPERATOR AS T1 " 
					+ " WHERE RECKONACCOUNTSTYPE = :RECKONACCOUNTTYPE AND ACCOUNTMARK = :ACCOUNTMARK"
                    + " AND T.OPERATORID = :OPERATORID "
                    + " AND T.OPERATORID = T1.OPERATORID GROUP BY T1.OPERATORID,"
					+ "T1.OPERATORNAME,T1.CODENO";
                 
				cols.Add(":RECKONACCOUNTTYPE",reckonAccountType);
				cols.Add(":OPERATORID",operatorId);
				cols.Add(":ACCOUNTMARK",accountMark);

				data.ExecuteDataset(sql,cols,oDst,"T_RECKONACCOUNTS_TIME");

				return oDst;
			}
			catch(Exception eExc)
			{
				throw new LogonException(eExc.Message,eExc);
			}
		}

			
		/// <summary>
		/// 查询所有或者单个操作员的日结记录
		/// </summary>
		/// <param name="reckonAccountType"></param>
		/// <param name="operatorId"></param>
		/// <param name="accountMark"></param>
		/// <returns></returns>
		public DataSet FindAllReckonAccountInfo(string reckonAccountType,string operatorId,int accountMark)
		{
			try
			{
				string sql = string.Empty;
				DataSet oDst = new DataSet();

				QueryParameterCollection cols = new QueryParameterCollection();
				// Lists one operator's records newest first by ENDTIME.
				sql = "SELECT * FROM T_RECKONACCOUNTS_TIME WHERE RECKONACCOUNTSTYPE = :RECKONACCOUNTTYPE AND ACCOUNTMARK = :ACCOUNTMARK AND OPERATORID = :OPERATORID ORDER BY ENDTIME DESC";

				cols.Add(":RECKONACCOUNTTYPE",reckonAccountType);
				cols.Add(":ACCOUNTMARK",accountMark);
				cols.Add(":OPERATORID",operatorId);
				
				data.ExecuteDataset(sql,cols,oDst,"T_RECKONACCOUNTS_TIME");

				return oDst;
			}
			catch(Exception eExc)
			{
				throw new LogonException(eExc.Message,eExc);
			}
		}

		/// <summary>
		/// 查询上个结账日之后的所有结账记录
		/// </summary>
		/// <param name="reckonAccountType">结账类型</param>
		/// <param name="operatorId">操作员ID</param>
		/// <param name="dateTime">日期</param>
		/// <returns></returns>
		public DataSet FindAccountInfo(string reckonAccountType,string operatorId,string dateTime)
		{
			try
			{
				string sql = string.Empty;
				// Parses the string with the current culture. An unparsable value throws and is
				// rewrapped; a null string becomes DateTime.MinValue, which makes the ENDTIME
				// filter match every record.
				DateTime endTime = Convert.ToDateTime(dateTime);
				DataSet oDst = new DataSet();

				QueryParameterCollection cols = new QueryParameterCollection();
				sql = "SELECT A.*,B.OPERATORNAME FROM T_RECKONACCOUNTS_TIME A,T_OPERATOR B "
					+ "WHERE RECKONACCOUNTSTYPE = :RECKONACCOUNTTYPE "
					+ "AND ENDTIME >= :DATETIME AND A.OPERATORID = :OPERATORID "
					+ "AND A.OPERATORID = B.OPERATORID "
					+ "ORDER BY A.ENDTIME DESC";
				
				cols.Add(":RECKONACCOUNTTYPE",reckonAccountType);
				cols.Add(":OPERATORID",operatorId);
				cols.Add(":DATETIME",endTime);
				
				data.ExecuteDataset(sql,cols,oDst,"T_RECKONACCOUNTS_TIME");

				return oDst;
			}
			catch(Exception eExc)
			{
				throw new LogonException(eExc.Message,eExc);
			}
		}

		public DateTime GetEndTime(string operatorID,string reckonAccountType)
		{
			object result;
			try
			{
				string sql= string.Empty;
				QueryParameterCollection cols = new QueryParameterCollection();

				// MAX returns one row holding NULL when nothing matches, which is why the result
				// is tested against DBNull instead of for an empty result.
				sql = "SELECT MAX(ENDTIME) FROM T_RECKONACCOUNTS_TIME WHERE OPERATORID = :OPERATORID AND RECKONACCOUNTSTYPE = :RECKONACCOUNTTYPE";
			
				cols.Add(":OPERATORID",operatorID);
				cols.Add(":RECKONACCOUNTTYPE",reckonAccountType);

				result=data.ExecuteScalar(sql,cols);

				if(result != System.DBNull.Value)
				{
					return Convert.ToDateTime(result);
				}
				else
				{
					// With no records the method returns this fixed fallback instead of throwing,
					// so callers can treat any period as starting after it.
					return Convert.ToDateTime("1990-01-01 00:00:00");
				}
			}
			catch(Exception eExc)
			{
				throw new LogonException(eExc.Message,eExc);
			}
		}
		/// <summary>
		/// 查询在中间数据库没有确认明细的所有日结账
		/// </summary>
		/// <param name="reckonAccountType"></param>
		/// <returns></returns>
		public DataSet QueryAccountInfoNotInMiddleTable(string reckonAccountType)
		{
			try
			{
				string sql=string.Empty;
				DataSet oDst=new DataSet();

				// The type string selects the detail table, and the query returns records that
				// have no detail row with the same start, end and operator. Only the two literal
				// values are accepted; anything else throws, and that exception is rewrapped.
				if(reckonAccountType == "住院")
				{
					sql=" SELECT * FROM T_RECKONACCOUNTS_TIME "
						+" WHERE  NOT EXISTS ("
						+"  SELECT * FROM H_INHOSPERSONPAYREPORTBYDAY "
						+"  WHERE T_RECKONACCOUNTS_TIME.STARTTIME=H_INHOSPERSONPAYREPORTBYDAY.STARTTIME "
						+"  AND T_RECKONACCOUNTS_TIME.ENDTIME=H_INHOSPERSONPAYREPORTBYDAY.ENDTIME "
						+"  AND T_RECKONACCOUNTS_TIME.OPERATORID=H_INHOSPERSONPAYREPORTBYDAY.OPERATORID "
						+" ) "
						+" AND T_RECKONACCOUNTS_TIME.RECKONACCOUNTSTYPE='住院' ";
				}
				else if(reckonAccountType == "门诊")
				{
					// The comparison columns here are STARTDATE and ENDDATE rather than STARTTIME
					// and ENDTIME.
					sql=" SELECT * FROM T_RECKONACCOUNTS_TIME "
						+" WHERE  NOT EXISTS ("
						+"  SELECT * FROM D_GATHERING_MASTER "
						+"  WHERE T_RECKONACCOUNTS_TIME.STARTTIME=D_GATHERING_MASTER.STARTDATE "
						+"  AND T_RECKONACCOUNTS_TIME.ENDTIME=D_GATHERING_MASTER.ENDDATE "
						+"  AND T_RECKONACCOUNTS_TIME.OPERATORID=D_GATHERING_MASTER.OPERATORID "
						+" ) "
						+" AND T_RECKONACCOUNTS_TIME.RECKONACCOUNTSTYPE='门诊' ";
				}
				else 
				{
					throw new Exception("调用QueryAccountInfoNotInMiddleTable方法的参数错误！应为'住院'或'门诊'");				
				}

				// The SQL has no parameters because the type is a literal inside the query text,
				// so the overload without a parameter collection is used.
				data.ExecuteDataset(sql,oDst,"T_RECKONACCOUNTS_TIME");
				
				return oDst;

			}
			catch(Exception eExc)
			{
				throw new LogonException(eExc.Message,eExc);
			}			
		}

		/// <summary>
		/// 退费或者停用判断，3误差异常，2暂估
		/// </summary>
		/// <param name="invoiceTime"></param>
		/// <param name="operatorID"></param>
		/// <param name="settleType"></param>
		/// <returns></returns>
		public string ReturnOrNullify(DateTime invoiceTime, string operatorID, string settleType)
		{
			string sqlStr = "";
			object obj;
			try
			{
				// Only the latest ENDTIME of this operator and settlement type is needed to
				// classify invoiceTime.
				sqlStr = "SELECT max(ENDTIME) as ENDTIME FROM T_RECKONACCOUNTS_TIME "
					+"	WHERE OPERATORID=:OPERATORID AND RECKONACCOUNTSTYPE=:SETTLETYPE";
			QueryParameterCollection cols = new QueryParameterCollection();
			
			cols.Add(":OPERATORID",operatorID);
			cols.Add(":SETTLETYPE",settleType);
			obj=data.ExecuteScalar(sqlStr,cols);
			string returnValue;
			// A DBNull result means the operator has no record of this type; it becomes an empty
			// string and then "3".
			if(obj is System.DBNull)
				returnValue="";
			else
				returnValue=obj.ToString();
			if(returnValue=="")
			{
				return "3";
			}
			else 
			{
				// Suppose the latest ENDTIME is 18:00 on some day. An invoice at 19:00 that day is
				// after it and gets "3". An invoice at 10:00 that day, checked the next morning,
				// gets "2". The same invoice checked before 18:00 gets "3", because the current
				// time has not yet passed the ENDTIME.
				if(invoiceTime>Convert.ToDateTime(returnValue))
				{
					return "3";
				}
				else if(DateTime.Now>Convert.ToDateTime(returnValue))
				{
					return "2";
				}
				else
				{
					return "3";
				}
			}
			}
			catch(Exception eExc)
			{
				throw new LogonException(eExc.Message,eExc);
			}	
		}

		#endregion

	}
}
