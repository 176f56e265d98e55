/*
 * Reads and writes rows of C_NOEXECLOG, a table keyed by EXECDATE, INHOSID, CURRENTINHOSMARK,
 * PARENTNO and CHILDNO with DIAGNOSEID as the only non-key column. The DataSet methods take rows
 * from a table named C_NOEXECLOG and run one parameterized statement per row through the shared
 * IDataAccess. The other methods bind method arguments directly. Every method wraps any failure,
 * including its own "no rows affected" checks, in a LogonException. The parameterless constructor
 * leaves data null, so only the IDataAccess constructor yields a usable instance.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using EntityData.His.Doctor;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using SystemFramework.NewCommon;

namespace EntityDAO.His.Doctor
{
	/// <summary>
	/// NoExecLogDAO层业务实体类
	/// </summary>
	public class NoExecLogDAO:IEntityDAO
	{
        /// <summary>
        /// Executes every statement in this class; it is set only by the IDataAccess constructor.
        /// </summary>
        private IDataAccess data;

        public NoExecLogDAO()
        {
        }
        public NoExecLogDAO(IDataAccess data)
        {
            this.data = data;
        }

		#region IEntityDAO 成员

		/// <summary>
		/// Inserts each row of entityData's C_NOEXECLOG table in order and throws at the first row
		/// that affects nothing. Rows inserted before that point are not undone here.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			//插入数据库
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				sqlStruct.SqlString="INSERT INTO C_NOEXECLOG (EXECDATE,INHOSID,CURRENTINHOSMARK,PARENTNO,CHILDNO,DIAGNOSEID) values (:EXECDATE,:INHOSID,:CURRENTINHOSMARK,:PARENTNO,:CHILDNO,:DIAGNOSEID)";
				// Each ParamField pairs a placeholder in the SQL with a column name of the same
				// spelling.
				sqlStruct.ParamFields = new ParamField[]
								{
									new ParamField(":EXECDATE","EXECDATE"),
									new ParamField(":INHOSID","INHOSID"),
									new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
									new ParamField(":PARENTNO","PARENTNO"),
									new ParamField(":CHILDNO","CHILDNO"),
									new ParamField(":DIAGNOSEID","DIAGNOSEID")
					

								};
				int intResult=0;
				foreach(DataRow dr in entityData.Tables["C_NOEXECLOG"].Rows)
				{
					intResult = data.ExecuteNonQuery(dr,sqlStruct);
					if(intResult==0)
					{
						// This exception is caught by the catch below and wrapped again, so
						// callers see a LogonException whose inner exception carries the same
						// message.
						throw new LogonException("插入没有成功");
					}
				}

			}
			catch(Exception e)
			{
				LogonException dalException = new LogonException(e.Message,e);
				throw dalException;
			}
		}

		/// <summary>
		/// Saves only pending changes, choosing INSERT, DELETE or UPDATE from each changed row's
		/// RowState.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{
                  // Reused for every row; each case sets both SqlString and ParamFields before
                  // executing, so no statement carries over from an earlier row.
                  SqlStruct sqlStruct = new SqlStruct();


				// GetChanges returns a copy holding only added, modified and deleted rows, or null
				// when there are none, which makes the method a no-op.
				DataSet changes = entityData.GetChanges();
				if(changes == null)
				{
					return;
				}
				// Unchanged rows are not in the copy, and RowState values other than the three
				// below fall through the switch without a statement.
				foreach(DataRow dr in changes.Tables["C_NOEXECLOG"].Rows)
				{
					switch(dr.RowState)
					{
						case DataRowState.Added:
							sqlStruct.SqlString="INSERT INTO C_NOEXECLOG (EXECDATE,INHOSID,CURRENTINHOSMARK,PARENTNO,CHILDNO,DIAGNOSEID) values (:EXECDATE,:INHOSID,:CURRENTINHOSMARK,:PARENTNO,:CHILDNO,:DIAGNOSEID)";
                            sqlStruct.ParamFields = new ParamField[]
								{
									new ParamField(":EXECDATE","EXECDATE"),
									new ParamField(":INHOSID","INHOSID"),
									new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
									new ParamField(":PARENTNO","PARENTNO"),
									new ParamField(":CHILDNO","CHILDNO"),
									new ParamField(":DIAGNOSEID","DIAGNOSEID")
					

								};
							int intResult=0;
				            intResult = data.ExecuteNonQuery(dr,sqlStruct); 
							if(intResult==0)
							{
								throw new LogonException("插入没有成功");
							}
							break;
						// The WHERE clause matches all five key columns, so exactly the row whose
						// key is unchanged is removed.
						case DataRowState.Deleted:
							sqlStruct.SqlString="DELETE FROM C_NOEXECLOG WHERE EXECDATE=:EXECDATE AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO";
							sqlStruct.ParamFields = new ParamField[]
								{
									new ParamField(":EXECDATE","EXECDATE"),
									new ParamField(":INHOSID","INHOSID"),
									new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
									new ParamField(":PARENTNO","PARENTNO"),
									new ParamField(":CHILDNO","CHILDNO")
								};
							// A deleted DataRow's fields cannot be read, so the row in the copy is
							// reverted to its original values first, letting the key columns be
							// bound. Only the copy is reverted, not entityData.
							dr.RejectChanges();
							int intResult1=0;
				            intResult1 = data.ExecuteNonQuery(dr,sqlStruct); 
							if(intResult1==0)
							{
								throw new LogonException("删除没有成功");
							}
							break;
						case DataRowState.Modified:
							// Only DIAGNOSEID is written; the five key columns select the row, so
							// a change to a key column in the DataSet does not reach the database.
							sqlStruct.SqlString="UPDATE C_NOEXECLOG SET DIAGNOSEID=:DIAGNOSEID WHERE EXECDATE=:EXECDATE AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO";
							sqlStruct.ParamFields = new ParamField[]
								{
									new ParamField(":DIAGNOSEID","DIAGNOSEID"),
									new ParamField(":EXECDATE","EXECDATE"),
									new ParamField(":INHOSID","INHOSID"),
									new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
									new ParamField(":PARENTNO","PARENTNO"),
									new ParamField(":CHILDNO","CHILDNO")
					

								};
							int intResult2=0;
				            intResult2 = data.ExecuteNonQuery(dr,sqlStruct); 
							if(intResult2==0)
							{
								throw new LogonException("更新没有成功");
							}
							break;
					}
				}
			}
			catch(Exception ee)
			{
				LogonException dalException = new LogonException(ee.Message,ee);
				throw dalException;
			}
		}

		/// <summary>
		/// Deletes each row of entityData's C_NOEXECLOG table by key and throws at the first row
		/// that removes nothing.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				// Unlike updateEntity, the stored EXECDATE is passed through DATE() before it is
				// compared with the bound value.
				sqlStruct.SqlString="DELETE FROM C_NOEXECLOG WHERE DATE(EXECDATE)=:EXECDATE AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO";
				sqlStruct.ParamFields = new ParamField[]
								{
									new ParamField(":EXECDATE","EXECDATE"),
									new ParamField(":INHOSID","INHOSID"),
									new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
									new ParamField(":PARENTNO","PARENTNO"),
									new ParamField(":CHILDNO","CHILDNO")
					

								};
				int intResult=0;
				foreach(DataRow dr in entityData.Tables["C_NOEXECLOG"].Rows)
				{
					intResult = data.ExecuteNonQuery(dr,sqlStruct);
					if(intResult==0)
					{
						throw new LogonException("删除没有成功");
					}
				}

			}
			catch(Exception e)
			{
				LogonException dalException = new LogonException(e.Message,e);
				throw dalException;
			}
		}
		/// <summary>
		/// Removes every log row of one stay from execDate's day onward, across all PARENTNO and
		/// CHILDNO values.
		/// </summary>
		public void deleteEntity(string InHosID, int currentInHosMark, System.DateTime execDate)
		{
			try
			{
                string strSql="";
				
                 strSql="DELETE FROM C_NOEXECLOG WHERE EXECDATE >=:EXECDATE AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK ";
				QueryParameterCollection parameters = new QueryParameterCollection(3);
					parameters.Add(":INHOSID",InHosID);
                    parameters.Add(":CURRENTINHOSMARK",currentInHosMark);
					// Only the date part is bound: a value at 15:30 becomes 00:00 of the same day,
					// so rows earlier on that day still satisfy the >= test.
					parameters.Add(":EXECDATE",execDate.Date);

                int intResult=0;
				intResult = data.ExecuteNonQuery(strSql,parameters);
				// A stay with no rows on or after that day counts as a failure and throws.
				if(intResult==0)
				{
					throw new LogonException("删除没有成功");
				}
				

			}
			catch(Exception e)
			{
				LogonException dalException = new LogonException(e.Message,e);
				throw dalException;
			}
		}

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSql="";

				strSql ="SELECT C_NOEXECLOG.EXECDATE,C_NOEXECLOG.INHOSID,C_NOEXECLOG.CURRENTINHOSMARK,C_NOEXECLOG.PARENTNO,C_NOEXECLOG.CHILDNO,C_NOEXECLOG.DIAGNOSEID "+
								"from C_NOEXECLOG WHERE EXECDATE=:EXECDATE "+
				                "AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO";

				QueryParameterCollection parameters = new QueryParameterCollection(5);
					parameters.Add(":EXECDATE",strKeyValue);
					parameters.Add(":INHOSID",strKeyValue);
					parameters.Add(":CURRENTINHOSMARK",strKeyValue);
					parameters.Add(":PARENTNO",strKeyValue);
					parameters.Add(":CHILDNO",strKeyValue);

				NoExecLogData entity = new NoExecLogData();
				data.ExecuteDataset(strSql,parameters,entity,"C_NOEXECLOG");
				return entity;
			}
			catch(Exception ee)
			{
				LogonException dalException = new LogonException(ee.Message,ee);
				throw dalException;
			}
		}

		/// <summary>
		/// 按主键查找不执行医嘱记录
		/// </summary>
		/// <param name="KeyValue">依次为执行日期、院内流水号、院内流水标识、母医嘱号、子医嘱号</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSql="";

				strSql ="SELECT C_NOEXECLOG.EXECDATE,C_NOEXECLOG.INHOSID,C_NOEXECLOG.CURRENTINHOSMARK,C_NOEXECLOG.PARENTNO,C_NOEXECLOG.CHILDNO,C_NOEXECLOG.DIAGNOSEID "+
								"from C_NOEXECLOG WHERE EXECDATE=:EXECDATE "+
					"AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO";

				QueryParameterCollection parameters = new QueryParameterCollection(5);
				parameters.Add(":EXECDATE",KeyValue[0]);
				parameters.Add(":INHOSID",KeyValue[1]);
				parameters.Add(":CURRENTINHOSMARK",KeyValue[2]);
				parameters.Add(":PARENTNO",KeyValue[3]);
				parameters.Add(":CHILDNO",KeyValue[4]);
				// Filled as the C_NOEXECLOG table of a NoExecLogData, so the result is empty
				// rather than null when no row matches.
				NoExecLogData entity = new NoExecLogData();
				data.ExecuteDataset(strSql,parameters,entity,"C_NOEXECLOG");
				return entity;
			}
			catch(Exception ee)
			{
				LogonException dalException = new LogonException(ee.Message,ee);
				throw dalException;
			}
		}

		/******
		 * 得到所有不执行医嘱的执行日期
		 * 
		 */
		public DataSet GetDistinctNoExecDate(string InHosID)
		{
			try
			{
				string strSql="";
                DataSet ds=new DataSet();

				// DISTINCT gives one row per stored EXECDATE value across all stays of this
				// INHOSID, whatever the CURRENTINHOSMARK.
				strSql ="SELECT DISTINCT EXECDATE FROM C_NOEXECLOG WHERE INHOSID=:INHOSID";

				QueryParameterCollection parameters = new QueryParameterCollection(1);
					parameters.Add(":INHOSID",InHosID);
				data.ExecuteDataset(strSql,parameters,ds);
				return ds;
			}
			catch(Exception ee)
			{
				LogonException dalException = new LogonException(ee.Message,ee);
				throw dalException;
			}
		}


		/******
		 * 根据母科室信息查找所有的不执行医嘱信息（只是基本信息）
		 * 
		 */
		public DataSet FindAllByOfficeID(string officeID)
		{
			try
			{
				string strSql="";
				DataSet ds=new DataSet();
				
				// Joins each log row to its stay record and patient, keeps stays whose
				// INHOSOFFICEID matches, and leaves PARENTNO and CHILDNO out. DISTINCT therefore
				// collapses the entries of one stay, date and DIAGNOSEID into a single row.
				strSql="SELECT distinct C_NOEXECLOG.EXECDATE,C_NOEXECLOG.INHOSID,C_NOEXECLOG.CURRENTINHOSMARK,C_NOEXECLOG.DIAGNOSEID ,H_INHOS_RECORD.OFFICEBEDID ,H_INHOS_RECORD.BALANCEMONEY,T_PATIENT_INFO.PATIENTNAME  "+
					"FROM C_NOEXECLOG ,H_INHOS_RECORD,T_PATIENT_INFO  "+
					"WHERE H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID and C_NOEXECLOG.INHOSID=H_INHOS_RECORD.INHOSID "+
					"AND C_NOEXECLOG.CURRENTINHOSMARK=H_INHOS_RECORD.CURRENTINHOSMARK "+
					"and H_INHOS_RECORD.INHOSOFFICEID=:OFFICEID";

				QueryParameterCollection parameters = new QueryParameterCollection(1);
				parameters.Add(":OFFICEID",officeID);
				data.ExecuteDataset(strSql,parameters,ds);
				return ds;
			}
			catch(Exception ee)
			{
				LogonException dalException = new LogonException(ee.Message,ee);
				throw dalException;
			}
		}

		/******
		 * 根据院内流水号、院内流水标识查找所有的不执行医嘱信息
		 * 
		 */
		public DataSet FindAllByInHosIDAndMark(string InHosID, int currentInHosMark)
		{
			try
			{
				string strSql="";
				DataSet ds=new DataSet();

				// Returns every column of all rows of one stay, with no date bound.
				strSql ="SELECT * FROM C_NOEXECLOG WHERE INHOSID=:INHOSID and CURRENTINHOSMARK=:CURRENTINHOSMARK";

				QueryParameterCollection parameters = new QueryParameterCollection(2);
					parameters.Add(":INHOSID",InHosID);
					parameters.Add(":CURRENTINHOSMARK",currentInHosMark);
				data.ExecuteDataset(strSql,parameters,ds);
				return ds;
			}
			catch(Exception ee)
			{
				LogonException dalException = new LogonException(ee.Message,ee);
				throw dalException;
			}
		}

		/******
				 * 根据院内流水号、院内流水标识查找执行日期起的所有不执行医嘱信息
				 * 
				 */
				public DataSet FindAllByInHosIDAndMark(string InHosID, int currentInHosMark,DateTime execDate)
				{
					try
					{
						string strSql="";
						DataSet ds=new DataSet();

						// Same as the two-argument overload but limited to rows on or after the
						// date part of execDate, the same range the three-argument deleteEntity
						// removes.
						strSql ="SELECT * FROM C_NOEXECLOG WHERE INHOSID=:INHOSID and CURRENTINHOSMARK=:CURRENTINHOSMARK and EXECDATE >= :EXECDATE";

						QueryParameterCollection parameters = new QueryParameterCollection(3);
							parameters.Add(":INHOSID",InHosID);
							parameters.Add(":CURRENTINHOSMARK",currentInHosMark);
							parameters.Add(":EXECDATE",execDate.Date);
						data.ExecuteDataset(strSql,parameters,ds);
						return ds;
					}
					catch(Exception ee)
					{
						LogonException dalException = new LogonException(ee.Message,ee);
						throw dalException;
					}
				}
		#endregion
	}
}
