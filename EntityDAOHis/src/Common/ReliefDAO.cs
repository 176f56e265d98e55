/*
 * Maintains T_RELIEF records, identified by USERID, TYPEID and WORKDATE, together with their
 * limit, count and STOPFLAG columns. Inserts and deletes bind columns from the DataSet's T_RELIEF
 * table through ParamField name pairs. updateEntity replays only changed rows, and for modified
 * rows it builds its own parameter list so the WHERE clause can use the original key values. Reads
 * return a ReliefData or a plain DataSet filled under the table name T_RELIEF, and the two report
 * queries join T_WORKTYPE, T_USERS and T_OFFICE. All access goes through the IDataAccess given to
 * the constructor, and every failure is rethrown as a LogonException wrapping the original
 * exception.
 */
using System;
using System.Data;
using EntityData.His.Common;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using Sylatro.Data;

namespace EntityDAO.His.Common	
{
	/// <summary>
	/// Summary description for ReliefDAO.
	/// </summary>
	public class ReliefDAO:IEntityDAO 
	{
		/// <summary>
		/// Every method uses this field. It is null after the parameterless constructor, so calls
		/// made on such an instance fail and surface as LogonException.
		/// </summary>
		private IDataAccess data;

		public ReliefDAO()
		{
		}
		public ReliefDAO(IDataAccess data)
		{
			this.data = data;
		}
		#region 停复诊信息维护
		/// <summary>
		/// 新建 停复诊信息记录
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct objSqlStr = new SqlStruct();

				objSqlStr.SqlString ="INSERT INTO T_RELIEF (USERID,TYPEID,WORKDATE,BESPEAKLIMITNO,BESPEAKNO,REGISTERLIMITNO,REGISTERNO,STOPFLAG) values (@USERID,@TYPEID,@WORKDATE,@BESPEAKLIMITNO,@BESPEAKNO,@REGISTERLIMITNO,@REGISTERNO,@STOPFLAG)";
				objSqlStr.ParamFields = new ParamField[]{	new ParamField("@USERID", "USERID"),
															new ParamField("@TYPEID", "TYPEID"),
															new ParamField("@WORKDATE", "WORKDATE"),
															new ParamField("@BESPEAKLIMITNO", "BESPEAKLIMITNO"),
															new ParamField("@BESPEAKNO", "BESPEAKNO"),
															new ParamField("@REGISTERLIMITNO", "REGISTERLIMITNO"),
															new ParamField("@REGISTERNO", "REGISTERNO"),
															new ParamField("@STOPFLAG", "STOPFLAG")};
				// Sends one INSERT per row whatever its RowState. A failing row stops the loop
				// after earlier rows have already been sent.
				foreach (DataRow drEach in entityData.Tables["T_RELIEF"].Rows)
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
		/// 更新停复诊信息记录
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{

				SqlStruct objSqlStr = new SqlStruct();

				DataSet changes = entityData.GetChanges();
				// GetChanges returns null when nothing has changed, so the method returns without
				// touching the database.
				if (changes == null) return;
				// Each changed row is replayed according to its RowState. States other than Added,
				// Deleted and Modified fall to the default case and are skipped.
				foreach (DataRow drEach in changes.Tables["T_RELIEF"].Rows)
				{
					switch (drEach.RowState)
					{
						case DataRowState.Added:
							objSqlStr.SqlString ="INSERT INTO T_RELIEF (USERID,TYPEID,WORKDATE,BESPEAKLIMITNO,BESPEAKNO,REGISTERLIMITNO,REGISTERNO,STOPFLAG) VALUES (@USERID,@TYPEID,@WORKDATE,@BESPEAKLIMITNO,@BESPEAKNO,@REGISTERLIMITNO,@REGISTERNO,@STOPFLAG)";
							objSqlStr.ParamFields = new ParamField[]{	new ParamField("@USERID", "USERID"),
																		new ParamField("@TYPEID", "TYPEID"),
																		new ParamField("@WORKDATE", "WORKDATE"),
																		new ParamField("@BESPEAKLIMITNO", "BESPEAKLIMITNO"),
																		new ParamField("@BESPEAKNO", "BESPEAKNO"),
																		new ParamField("@REGISTERLIMITNO", "REGISTERLIMITNO"),
																		new ParamField("@REGISTERNO", "REGISTERNO"),
																		new ParamField("@STOPFLAG", "STOPFLAG")};
							data.ExecuteNonQuery(drEach, objSqlStr);
							break;
						case DataRowState.Deleted:
							objSqlStr.SqlString ="DELETE FROM T_RELIEF WHERE USERID=@USERID AND TYPEID=@TYPEID AND WORKDATE=@WORKDATE";
							objSqlStr.ParamFields = new ParamField[]{	new ParamField("@USERID", "USERID"),
																		new ParamField("@TYPEID", "TYPEID"),
																		new ParamField("@WORKDATE", "WORKDATE")};
							// The row is rolled back in the copy from GetChanges so its original
							// key values can be read for the WHERE clause. The caller's DataSet
							// still holds the row as deleted.
							drEach.RejectChanges();
							data.ExecuteNonQuery(drEach, objSqlStr);
							break;
						case DataRowState.Modified:
							objSqlStr.SqlString ="UPDATE T_RELIEF SET USERID=@USERID,TYPEID=@TYPEID,WORKDATE=@WORKDATE,BESPEAKLIMITNO=@BESPEAKLIMITNO,BESPEAKNO=@BESPEAKNO,REGISTERLIMITNO=@REGISTERLIMITNO,REGISTERNO=@REGISTERNO,STOPFLAG=@STOPFLAG WHERE USERID=@USERID_OLD AND TYPEID=@TYPEID_OLD AND WORKDATE=@WORKDATE_OLD";
							// Built by hand rather than with ParamFields because the WHERE clause
							// needs the Original version of the key columns. For example, if
							// WORKDATE moved from one day to the next, SET writes the new day
							// while WHERE still finds the record under the old day. Every other
							// column takes its Current value.
							QueryParameterCollection qpc = new QueryParameterCollection();
							qpc.Add("@USERID",drEach["USERID"]);
							qpc.Add("@TYPEID",drEach["TYPEID"]);
							qpc.Add("@WORKDATE",drEach["WORKDATE"]);
							qpc.Add("@BESPEAKLIMITNO",drEach["BESPEAKLIMITNO"]);
							qpc.Add("@BESPEAKNO",drEach["BESPEAKNO"]);
							qpc.Add("@REGISTERLIMITNO",drEach["REGISTERLIMITNO"]);
							qpc.Add("@REGISTERNO",drEach["REGISTERNO"]);
							qpc.Add("@STOPFLAG",drEach["STOPFLAG"]);
							qpc.Add("@USERID_OLD",drEach["USERID", DataRowVersion.Original]);
							qpc.Add("@TYPEID_OLD",drEach["TYPEID", DataRowVersion.Original]);
							qpc.Add("@WORKDATE_OLD",drEach["WORKDATE", DataRowVersion.Original]);
							// This overload takes the SQL text and the parameter collection, so
							// any ParamFields left on objSqlStr from an earlier row play no part.
							data.ExecuteNonQuery(objSqlStr.SqlString, qpc);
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
		/// 删除停复诊信息记录
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct objSqlStr = new SqlStruct();

				// Removes one record per row, matched on the three key columns. The rows must not
				// be in the Deleted state, since their current values cannot be read.
				objSqlStr.SqlString ="DELETE FROM T_RELIEF WHERE USERID=@USERID AND TYPEID=@TYPEID AND WORKDATE=@WORKDATE";
				objSqlStr.ParamFields = new ParamField[]{	new ParamField("@USERID", "USERID"),
															new ParamField("@TYPEID", "TYPEID"),
															new ParamField("@WORKDATE", "WORKDATE")};
				foreach (DataRow drEach in entityData.Tables["T_RELIEF"].Rows)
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
		/// 根据主键取停复诊信息
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct objSqlStruct = new SqlStruct();
				string strSQL = "";
				QueryParameterCollection qpc;

				ReliefData objEntityInfo = new ReliefData();
    	               
				strSQL = @"SELECT 
										T_RELIEF.USERID,T_RELIEF.TYPEID,T_RELIEF.WORKDATE,T_RELIEF.BESPEAKLIMITNO,T_RELIEF.BESPEAKNO,T_RELIEF.REGISTERLIMITNO,T_RELIEF.REGISTERNO,T_RELIEF.STOPFLAG
  							  FROM 
										T_RELIEF
							  WHERE 
										USERID=@USERID AND
										TYPEID=@TYPEID AND
										WORKDATE=@WORKDATE";

				qpc = new QueryParameterCollection();
				qpc.Add("@USERID",strKeyValue);
				qpc.Add("@TYPEID",strKeyValue);
				qpc.Add("@WORKDATE",strKeyValue);
				data.ExecuteDataset(strSQL,qpc,objEntityInfo,"T_RELIEF");
				return objEntityInfo;
			}
			catch(Exception ex)
			{
				throw(new LogonException(ex.Message,ex));
			}
		}

		/// <summary>
		/// 根据唯一主键取停复诊信息
		/// </summary>
		/// <param name="KeyValue">主键值（用户、班次、日期）</param>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct objSqlStruct = new SqlStruct();
				string strSQL = "";
				QueryParameterCollection qpc;


                ReliefData objEntityInfo = new ReliefData();

				strSQL = @" SELECT
									T_RELIEF.USERID,T_RELIEF.TYPEID,T_RELIEF.WORKDATE,T_RELIEF.BESPEAKLIMITNO,T_RELIEF.BESPEAKNO,T_RELIEF.REGISTERLIMITNO,T_RELIEF.REGISTERNO,T_RELIEF.STOPFLAG 
							FROM 
									 T_RELIEF
							WHERE 
									USERID=@USERID AND
									TYPEID=@TYPEID AND
									WORKDATE=@WORKDATE";

				qpc = new QueryParameterCollection();
				// KeyValue needs at least three items, in the order USERID, TYPEID, WORKDATE. A
				// shorter list throws, and the exception surfaces as a LogonException.
				qpc.Add("@USERID",KeyValue[0]);
				qpc.Add("@TYPEID",KeyValue[1]);
				qpc.Add("@WORKDATE",KeyValue[2]);

				data.ExecuteDataset(strSQL,qpc,objEntityInfo,"T_RELIEF");
				return objEntityInfo;
			}
			catch(Exception ex)
			{
				throw(new LogonException(ex.Message,ex));
			}
		}
        #endregion

        #region  停复诊记录查询

		/// <summary>
		/// 停复诊记录查询
		/// </summary>
		/// <param name="startTime">开始时间</param>
		/// <param name="endTime">结束时间</param>
		public DataSet GetReliefRecord(DateTime startTime, DateTime endTime)
		{
			string strSqlGetInfoList=string.Empty;
			try
			{
				// Both date bounds are inclusive. The joins are inner joins, so a record is left
				// out when its TYPEID, its USERID or that user's OFFICEID has no match in
				// T_WORKTYPE, T_USERS or T_OFFICE. Results are sorted by USERID.
				strSqlGetInfoList = @"SELECT
										A.USERID,A.TYPEID,A.WORKDATE,A.BESPEAKLIMITNO,A.BESPEAKNO,A.REGISTERLIMITNO,A.REGISTERNO,A.STOPFLAG,B.WORKTYPE,B.STARTTIME,B.ENDTIME,C.USERNAME,C.ROLE,D.OFFICE,D.OFFICEID
									FROM 
										T_RELIEF A,T_WORKTYPE B,T_USERS C,T_OFFICE D
									WHERE 
										A.TYPEID=B.TYPEID AND A.USERID=C.USERID AND C.OFFICEID=D.OFFICEID
										AND A.WORKDATE>=@STARTTIME AND A.WORKDATE<=@ENDTIME 
									ORDER BY A.USERID";

				QueryParameterCollection queryParamCol = new QueryParameterCollection();
				queryParamCol.Add("@STARTTIME",startTime);
				queryParamCol.Add("@ENDTIME",endTime);
				DataSet dsResult = new DataSet();
    	    
				data.ExecuteDataset(strSqlGetInfoList,queryParamCol,dsResult,"T_RELIEF");
				return dsResult;
			}
			catch (Exception Err)
			{
				throw(new LogonException(Err.Message, Err));
			}
		}

		/// <summary>
		/// 最近一次停复诊记录查询
		/// </summary>
		public DataSet GetLastReliefRecord()
		{
			string strSqlGetInfoList=string.Empty;
			try
			{
				// The subquery takes the latest WORKDATE over all of T_RELIEF before the joins
				// apply, so only records on that single date are returned. An empty table gives a
				// NULL maximum and therefore no rows. If the latest records have no join matches,
				// the result is empty even when older records would match.
				strSqlGetInfoList = @"SELECT
										A.USERID,A.TYPEID,A.WORKDATE,A.BESPEAKLIMITNO,A.BESPEAKNO,A.REGISTERLIMITNO,A.REGISTERNO,A.STOPFLAG,B.WORKTYPE,B.STARTTIME,B.ENDTIME,C.USERNAME,C.ROLE,D.OFFICE,D.OFFICEID
									FROM 
										T_RELIEF A,T_WORKTYPE B,T_USERS C,T_OFFICE D
									WHERE 
										A.TYPEID=B.TYPEID AND A.USERID=C.USERID AND C.OFFICEID=D.OFFICEID
										AND A.WORKDATE IN (SELECT MAX(WORKDATE) FROM T_RELIEF)
									ORDER BY A.USERID";

				DataSet dsResult = new DataSet();
    	    
				// No parameters are needed, so the overload without a parameter collection is
				// used, and the result goes into a plain DataSet rather than a ReliefData.
				data.ExecuteDataset(strSqlGetInfoList,dsResult,"T_RELIEF");
				return dsResult;
			}
			catch (Exception Err)
			{
				throw(new LogonException(Err.Message, Err));
			}
		}
		#endregion
	}
}
