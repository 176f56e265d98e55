/*
 * Reads and writes the quality-control deduction records in E_PADQUALITYCTRL_RECORD through an
 * injected IDataAccess. The write methods take a DataSet whose E_PADQUALITYCTRL_RECORD table
 * supplies the rows, and bind each row's columns to named SQL parameters through ParamField pairs.
 * updateEntity chooses a statement from each changed row's RowState instead. Lookups fill a typed
 * EPadQualityCtrlRecordData. The three report queries first reduce each INHOSID, CURRENTINHOSMARK
 * and DIAGNOSEID group to its highest VISITTIMES, then join patient and office names. Every method
 * rethrows any failure as a LogonException that keeps the original message and inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

namespace EntityDAO.His.ErpPad
{
	/// <summary>
	/// 无纸化病历质控扣分
	/// </summary>
	public class EPadQualityCtrlRecordDAO: IEntityDAO
	{
		/// <summary>
		/// 持久化对象
		/// </summary>
		private IDataAccess data = null;

		/// <summary>
		/// Leaves data null, and no method checks it, so an IDataAccess has to come through the
		/// other constructor before any call.
		/// </summary>
		public EPadQualityCtrlRecordDAO()
		{
		}

		public EPadQualityCtrlRecordDAO(IDataAccess data)
		{
			this.data = data;
		}

		/// <summary>
		/// 插入一个实体在数据库表中
		/// </summary>
		/// <param name="entityData">强类型数据集合</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct ss = new SqlStruct();
				// One statement serves every row, and ExecuteNonQuery fills each @ name from the
				// column named in its ParamField. CHECKESTATUS is not written here, unlike the
				// Added branch of updateEntity, so the database decides that column for rows
				// inserted this way.
				ss.SqlString =
					"INSERT INTO E_PADQUALITYCTRL_RECORD (INHOSID,CURRENTINHOSMARK,INHOSTIMES,DIAGNOSEID,VISITTIMES,ENTERHOSOFFICEID,INHOSOFFICEID,CHECKEDBY,CHECKEDDATE)" +
					" values" +
					" (@INHOSID,@CURRENTINHOSMARK,@INHOSTIMES,@DIAGNOSEID,@VISITTIMES,@ENTERHOSOFFICEID,@INHOSOFFICEID,@CHECKEDBY,@CHECKEDDATE)";

				ss.ParamFields = new ParamField[]
					{
						new ParamField("@INHOSID","INHOSID"),
						new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
						new ParamField("@INHOSTIMES","INHOSTIMES"),
						new ParamField("@DIAGNOSEID","DIAGNOSEID"),
						new ParamField("@VISITTIMES","VISITTIMES"),
						new ParamField("@ENTERHOSOFFICEID","ENTERHOSOFFICEID"),
						new ParamField("@INHOSOFFICEID","INHOSOFFICEID"),
						new ParamField("@CHECKEDBY","CHECKEDBY"),
						new ParamField("@CHECKEDDATE","CHECKEDDATE"),
					};

				// Rows are sent one at a time whatever their RowState. A failure stops the loop
				// after the earlier rows have already been executed.
				foreach (DataRow dr in entityData.Tables["E_PADQUALITYCTRL_RECORD"].Rows)
				{
					this.data.ExecuteNonQuery(dr,ss);
				}
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 更新一个实体在数据库表中
		/// </summary>
		/// <param name="entityData">强类型数据集合</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				// This one SqlStruct is reused for every row. Each case sets both SqlString and
				// ParamFields before it executes, so no statement carries over to the next row.
				SqlStruct ss = new SqlStruct();
				
				//处理数据集合中的所有发生了改变的行
				foreach (DataRow dr in entityData.GetChanges().Tables["E_PADQUALITYCTRL_RECORD"].Rows)
				{
					//根据行的状态执行相关的SQL操作
					switch (dr.RowState)
					{
						// GetChanges returns a copy, so changes made to rows in this loop do not
						// reach the caller's DataSet.
						case DataRowState.Added:
							ss.SqlString = "INSERT INTO E_PADQUALITYCTRL_RECORD (INHOSID,CURRENTINHOSMARK,INHOSTIMES,DIAGNOSEID,VISITTIMES,ENTERHOSOFFICEID,INHOSOFFICEID,CHECKEDBY,CHECKEDDATE,CHECKESTATUS)" +
										" values" +
										" (@INHOSID,@CURRENTINHOSMARK,@INHOSTIMES,@DIAGNOSEID,@VISITTIMES,@ENTERHOSOFFICEID,@INHOSOFFICEID,@CHECKEDBY,@CHECKEDDATE,@CHECKESTATUS)";

							ss.ParamFields = new ParamField[]
							{
								new ParamField("@INHOSID","INHOSID"),
								new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
								new ParamField("@INHOSTIMES","INHOSTIMES"),
								new ParamField("@DIAGNOSEID","DIAGNOSEID"),
								new ParamField("@VISITTIMES","VISITTIMES"),
								new ParamField("@ENTERHOSOFFICEID","ENTERHOSOFFICEID"),
								new ParamField("@INHOSOFFICEID","INHOSOFFICEID"),
								new ParamField("@CHECKEDBY","CHECKEDBY"),
								new ParamField("@CHECKEDDATE","CHECKEDDATE"),
								new ParamField("@CHECKESTATUS","CHECKESTATUS"),
							};
							this.data.ExecuteNonQuery(dr,ss);
							break;
						// Deleted rows match on INHOSID, CURRENTINHOSMARK and CHECKEDDATE only,
						// whereas deleteEntity also requires VISITTIMES.
						case DataRowState.Deleted:
							ss.SqlString = "DELETE FROM E_PADQUALITYCTRL_RECORD WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK  AND CHECKEDDATE=@CHECKEDDATE";

							ss.ParamFields = new ParamField[]
							{
								new ParamField("@INHOSID","INHOSID"),
								new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
								new ParamField("@CHECKEDDATE","CHECKEDDATE"),
							};
							// Reading a column of a Deleted row throws in ADO.NET. RejectChanges
							// first turns the copy back into an unchanged row holding its original
							// values, and those values then supply the key parameters.
							dr.RejectChanges();
							this.data.ExecuteNonQuery(dr,ss);
							break;
						case DataRowState.Modified:
							// The three key columns appear only in the WHERE clause, so this
							// statement can never change them.
							ss.SqlString = "UPDATE E_PADQUALITYCTRL_RECORD SET INHOSTIMES=@INHOSTIMES,VISITTIMES=@VISITTIMES,ENTERHOSOFFICEID=@ENTERHOSOFFICEID,INHOSOFFICEID=@INHOSOFFICEID,CHECKEDBY=@CHECKEDBY,DIAGNOSEID=@DIAGNOSEID,CHECKESTATUS=@CHECKESTATUS WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK  AND CHECKEDDATE=@CHECKEDDATE";

							ss.ParamFields = new ParamField[]
							{
								new ParamField("@INHOSID","INHOSID"),
								new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
                                new ParamField("@INHOSTIMES","INHOSTIMES"),
								new ParamField("@DIAGNOSEID","DIAGNOSEID"),
								new ParamField("@VISITTIMES","VISITTIMES"),
								new ParamField("@ENTERHOSOFFICEID","ENTERHOSOFFICEID"),
								new ParamField("@INHOSOFFICEID","INHOSOFFICEID"),
								new ParamField("@CHECKEDBY","CHECKEDBY"),
								new ParamField("@CHECKEDDATE","CHECKEDDATE"),
								new ParamField("@CHECKESTATUS","CHECKESTATUS"),
							};
							this.data.ExecuteNonQuery(dr,ss);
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
		/// 通过一个强类型的DataSet删除数据库表里的相关记录,这个强类型的DataSet包含了实体的唯一值
		/// </summary>
		/// <param name="entityData">强类型数据集合</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				
				SqlStruct ss = new SqlStruct();
				// A row must carry all four key values, VISITTIMES included, and a row whose
				// values match no record deletes nothing.
				ss.SqlString =
					"DELETE FROM E_PADQUALITYCTRL_RECORD WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND VISITTIMES=@VISITTIMES AND CHECKEDDATE=@CHECKEDDATE";
				ss.ParamFields = new ParamField[]
					{
						new ParamField("@INHOSID","INHOSID"),
						new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
						new ParamField("@VISITTIMES","VISITTIMES"),
						new ParamField("@CHECKEDDATE","CHECKEDDATE"),
					};
				foreach (DataRow dr in entityData.Tables["E_PADQUALITYCTRL_RECORD"].Rows)
				{
					this.data.ExecuteNonQuery(dr,ss);
				}
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 通过主键查询数据记录
		/// </summary> 
		 public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				 SqlStruct ss = new SqlStruct();
				string strSql="";
				EntityData.His.ErpPad.EPadQualityCtrlRecordData ds=new EntityData.His.ErpPad.EPadQualityCtrlRecordData();

				// Only INHOSID is matched, so every record for that id comes back, across all
				// CURRENTINHOSMARK values, visits and check dates.
				strSql="SELECT * from E_PADQUALITYCTRL_RECORD WHERE INHOSID=@INHOSID";
					
					
				QueryParameterCollection pc = new QueryParameterCollection(1);
				pc.Add("@INHOSID", strKeyValue);

				this.data.ExecuteDataset(strSql,pc,ds,"E_PADQUALITYCTRL_RECORD");

				return ds;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 通过主键查询数据记录
		/// </summary>  
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				string strSql="";
				EntityData.His.ErpPad.EPadQualityCtrlRecordData ds=new EntityData.His.ErpPad.EPadQualityCtrlRecordData();

				// KeyValue needs at least two items: index 0 is INHOSID and index 1 is
				// CURRENTINHOSMARK. A shorter list throws, and the error surfaces as a
				// LogonException.
				strSql="SELECT * from E_PADQUALITYCTRL_RECORD WHERE "
					+" INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK"
					+"  ";

				QueryParameterCollection pc = new QueryParameterCollection(2);
					
				pc.Add("@INHOSID", KeyValue[0]);
				pc.Add("@CURRENTINHOSMARK", KeyValue[1]);
				this.data.ExecuteDataset(strSql,pc,ds,"E_PADQUALITYCTRL_RECORD");

				return ds;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 得到病历质控扣分数据
		/// </summary>
		public DataSet GetQuilityContrlReportData(string strCondition)
		{
			try
			{
				string strSql;
				EntityData.His.ErpPad.EPadQualityCtrlRecordData ds = new EntityData.His.ErpPad.EPadQualityCtrlRecordData();
				// Inner query T keeps the highest VISITTIMES for each INHOSID, CURRENTINHOSMARK
				// and DIAGNOSEID group, and joining back returns every record at that visit. For
				// example, records at visits 1, 2 and 2 yield both visit-2 records. strCondition
				// is appended as raw SQL after the IS NOT NULL test, so it must begin with a
				// connective such as AND.
				strSql = " SELECT TO1.OFFICE AS ENTERHOSOFFICE,TO2.OFFICE AS INHOSOFFICE,TB.*,TP.* FROM ("
					+ "  SELECT EPR.* FROM ("
					+ "  SELECT INHOSID,CURRENTINHOSMARK,DIAGNOSEID,MAX(VISITTIMES) AS VISITTIMES "
					+ " FROM E_PADQUALITYCTRL_RECORD "
					+ " GROUP BY INHOSID,CURRENTINHOSMARK,DIAGNOSEID "
					+ " ) T LEFT JOIN E_PADQUALITYCTRL_RECORD EPR ON T.INHOSID=EPR.INHOSID "
					+ " AND T.CURRENTINHOSMARK=EPR.CURRENTINHOSMARK AND T.DIAGNOSEID=EPR.DIAGNOSEID AND T.VISITTIMES=EPR.VISITTIMES "
					+ " ) "
					+ " TB LEFT JOIN T_PATIENT_INFO TP ON TB.DIAGNOSEID=TP.DIAGNOSEID "
					+ " LEFT JOIN T_OFFICE TO1 ON TB.ENTERHOSOFFICEID=TO1.OFFICEID "
					+ " LEFT JOIN T_OFFICE TO2 ON TB.INHOSOFFICEID=TO2.OFFICEID WHERE INHOSID IS NOT NULL " + strCondition;

				this.data.ExecuteDataset(strSql, ds, "E_PADQUALITYCTRL_RECORD");

				return ds;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 得到病历质控扣分数据
		/// </summary>
		public DataSet GetQuilityContrlReportDataforTabQCRecord(DateTime BegincheckdDate,DateTime EndcheckdDate, string strCondition)
		{
			try
			{
				string strSql;
				EntityData.His.ErpPad.EPadQualityCtrlRecordData ds = new EntityData.His.ErpPad.EPadQualityCtrlRecordData();
				// The SQL is the same latest-visit query as above and has no date placeholders of
				// its own. The parameters below only take effect if strCondition refers to
				// @BEGINCHECKDDATE and @ENDCHECKDDATE.
				strSql = " SELECT TO1.OFFICE AS ENTERHOSOFFICE,TO2.OFFICE AS INHOSOFFICE,TB.*,TP.* FROM ("
					+ "  SELECT EPR.* FROM ("
					+ "  SELECT INHOSID,CURRENTINHOSMARK,DIAGNOSEID,MAX(VISITTIMES) AS VISITTIMES "
					+ " FROM E_PADQUALITYCTRL_RECORD "
					+ " GROUP BY INHOSID,CURRENTINHOSMARK,DIAGNOSEID "
					+ " ) T LEFT JOIN E_PADQUALITYCTRL_RECORD EPR ON T.INHOSID=EPR.INHOSID "
					+ " AND T.CURRENTINHOSMARK=EPR.CURRENTINHOSMARK AND T.DIAGNOSEID=EPR.DIAGNOSEID AND T.VISITTIMES=EPR.VISITTIMES "
					+ " ) "
					+ " TB LEFT JOIN T_PATIENT_INFO TP ON TB.DIAGNOSEID=TP.DIAGNOSEID "
					+ " LEFT JOIN T_OFFICE TO1 ON TB.ENTERHOSOFFICEID=TO1.OFFICEID "
					+ " LEFT JOIN T_OFFICE TO2 ON TB.INHOSOFFICEID=TO2.OFFICEID WHERE INHOSID IS NOT NULL " + strCondition;

				QueryParameterCollection pc = new QueryParameterCollection();
				// A start date of 1900-01-01 means neither parameter is added, so strCondition
				// must not refer to either of them in that case.
				if (BegincheckdDate != Convert.ToDateTime("1900-01-01"))
				{
					pc.Add("@BEGINCHECKDDATE", BegincheckdDate);
					// The end bound moves one day later, so an end date at midnight becomes the
					// next midnight. A less-than comparison against it then covers checks made
					// during the end day itself.
					pc.Add("@ENDCHECKDDATE", EndcheckdDate.AddDays(1));
				}

				this.data.ExecuteDataset(strSql, pc, ds, "E_PADQUALITYCTRL_RECORD");

				return ds;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 得到病历质控扣分数据
		/// </summary>
		public DataSet GetQuilityContrlReportDataforTabQCdoctor(DateTime BegincheckdDate,DateTime EndcheckdDate, string strCondition)
		{
			try
			{
				string strSql;
				EntityData.His.ErpPad.EPadQualityCtrlRecordData ds = new EntityData.His.ErpPad.EPadQualityCtrlRecordData();
				strSql = " SELECT TO1.OFFICE AS ENTERHOSOFFICE,TO2.OFFICE AS INHOSOFFICE,TB.*,TP.* FROM ("
					+ "  SELECT EPR.* FROM ("
					+ "  SELECT INHOSID,CURRENTINHOSMARK,DIAGNOSEID,MAX(VISITTIMES) AS VISITTIMES "
					+ " FROM E_PADQUALITYCTRL_RECORD "
					+ " GROUP BY INHOSID,CURRENTINHOSMARK,DIAGNOSEID "
					+ " ) T LEFT JOIN E_PADQUALITYCTRL_RECORD EPR ON T.INHOSID=EPR.INHOSID "
					+ " AND T.CURRENTINHOSMARK=EPR.CURRENTINHOSMARK AND T.DIAGNOSEID=EPR.DIAGNOSEID AND T.VISITTIMES=EPR.VISITTIMES "
					+ " ) "
					+ " TB LEFT JOIN T_PATIENT_INFO TP ON TB.DIAGNOSEID=TP.DIAGNOSEID "
					+ " LEFT JOIN T_OFFICE TO1 ON TB.ENTERHOSOFFICEID=TO1.OFFICEID "
					+ " LEFT JOIN T_OFFICE TO2 ON TB.INHOSOFFICEID=TO2.OFFICEID WHERE INHOSID IS NOT NULL " + strCondition;

				QueryParameterCollection pc = new QueryParameterCollection();
				// Here each bound is tested against 1900-01-01 separately, and the end date is
				// bound unshifted. strCondition must therefore reference only the parameters that
				// were actually added.
				if (BegincheckdDate != Convert.ToDateTime("1900-01-01"))
				{
					pc.Add("@BEGINCHECKDDATE", BegincheckdDate);
				}
				if (EndcheckdDate != Convert.ToDateTime("1900-01-01"))
				{
					pc.Add("@ENDCHECKDDATE", EndcheckdDate);
				}

				this.data.ExecuteDataset(strSql, pc, ds, "E_PADQUALITYCTRL_RECORD");

				return ds;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		#region 查询Base表

		/// <summary>
		/// 得到质控医生列表
		/// </summary>
		public DataSet GetDistinctQuilityDoctor()
		{
			try
			{
				string strSql;
				DataSet ds = new DataSet();
				// Each distinct CHECKEDBY value is left-joined to T_USERS by USERNAME. A checker
				// with no user row still appears with null user columns, and one with several
				// matching users appears several times.
				strSql = " SELECT * FROM ( "
							+ " SELECT DISTINCT CHECKEDBY FROM E_PADQUALITYCTRL_RECORD"
							+ ") "
							+ " QU "
							+ " LEFT JOIN T_USERS U ON QU.CHECKEDBY=U.USERNAME ";

				this.data.ExecuteDataset(strSql, ds, "T_USERS");
				
				return ds;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		#endregion
	}
}
