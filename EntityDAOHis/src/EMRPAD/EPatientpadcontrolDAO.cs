/*
 * Maps rows of E_PATIENTPADCONTROL to EPatientpadcontrolData entities and writes them back through
 * the IDataAccess passed to the constructor. Each row is keyed by INHOSTIMES, INHOSID, PADNAMEID
 * and PADRECORDNO. Every read path builds SQL, opens a reader and hands each row to GetData, which
 * copies the six base columns and can also copy extra joined columns through a callback. Every
 * public method catches any exception and rethrows it as a LogonException carrying the original as
 * inner exception. GeyByInhosIdAndInhosTimes joins E_PATIENTPADRECORD and computes deadline
 * columns in SQL.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;

namespace EntityDAO.His.EMRPAD
{
    public class EPatientpadcontrolDAO
    {
        /// <summary>
        /// Shared by every method; no method opens or closes a connection itself, so connection
        /// handling is left to this object.
        /// </summary>
        IDataAccess data;

		public EPatientpadcontrolDAO(IDataAccess data)
        {
			this.data = data;
        }

		/// <summary>
		/// Maps a row that carries only the base columns, with no extra copying step.
		/// </summary>
		private EPatientpadcontrolData GetData(IDataReader reader)
        {
			return this.GetData(reader, null);
		}

		/// <summary>
		/// A column that is DBNull is skipped, so its property keeps whatever default
		/// EPatientpadcontrolData has. The reader must expose all six base column names, or the
		/// indexer fails and the caller's catch turns that into a LogonException.
		/// </summary>
		private EPatientpadcontrolData GetData(IDataReader reader, Action<IDataReader, EPatientpadcontrolData> action)
        {
			EPatientpadcontrolData entity = new EPatientpadcontrolData();
			    
			if (reader["INHOSTIMES"] != DBNull.Value) 
            {
                entity.Inhostimes = Convert.ToInt32(reader["INHOSTIMES"]);
			}
			if (reader["ENDTIME"] != DBNull.Value) 
            {
                entity.Endtime = Convert.ToDateTime(reader["ENDTIME"]);
			}
			if (reader["INHOSID"] != DBNull.Value) 
            {
                entity.Inhosid = reader["INHOSID"].ToString();
			}
			if (reader["PADNAMEID"] != DBNull.Value) 
            {
                entity.Padnameid = reader["PADNAMEID"].ToString();
			}
			if (reader["STARTTIME"] != DBNull.Value) 
            {
                entity.Starttime = Convert.ToDateTime(reader["STARTTIME"]);
			}
			if (reader["PADRECORDNO"] != DBNull.Value) 
            {
                entity.Padrecordno = reader["PADRECORDNO"].ToString();
			}


			// The callback runs after the base columns are set and before AcceptChange, so columns
			// from joined queries are on the entity when AcceptChange is called.
			if(action != null)
            {
				action(reader, entity);
			}


			entity.AcceptChange();
			return entity;
		}

		#region insert

		/// <summary>
		/// 插入一条新数据
		/// </summary>
		/// <param name="entity"></param>
		/// <returns></returns>
		public int Insert(EPatientpadcontrolData entity)
        {
            try
            {
				const string cmdText = @"INSERT INTO E_PATIENTPADCONTROL (INHOSTIMES,ENDTIME,INHOSID,PADNAMEID,STARTTIME,PADRECORDNO) VALUES (@INHOSTIMES,@ENDTIME,@INHOSID,@PADNAMEID,@STARTTIME,@PADRECORDNO)";

				QueryParameterCollection parameters = new QueryParameterCollection();	
				parameters.Add("@INHOSTIMES", entity.Inhostimes);
				parameters.Add("@ENDTIME", entity.Endtime);
				parameters.Add("@INHOSID", entity.Inhosid);
				parameters.Add("@PADNAMEID", entity.Padnameid);
				parameters.Add("@STARTTIME", entity.Starttime);
				parameters.Add("@PADRECORDNO", entity.Padrecordno);
				return data.ExecuteNonQuery(cmdText, parameters);
            }
			catch(Exception ex)
            {
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion

		#region update
		/// <summary>
		/// 更新一条数据
		/// </summary>
		/// <param name="entity"></param>
		/// <returns></returns>
		public int Update(EPatientpadcontrolData entity)
        {
			try
            {
				// Only ENDTIME and STARTTIME are written; the four key values from the entity pick
				// the row and are never changed. The return value is the count ExecuteNonQuery
				// reports, so 0 means no row matched the key.
				const string cmdText = @"UPDATE E_PATIENTPADCONTROL SET ENDTIME=@ENDTIME,STARTTIME=@STARTTIME WHERE INHOSTIMES=@INHOSTIMES AND INHOSID=@INHOSID AND PADNAMEID=@PADNAMEID AND PADRECORDNO=@PADRECORDNO";

				QueryParameterCollection parameters = new QueryParameterCollection();		
				parameters.Add("@ENDTIME", entity.Endtime);
				parameters.Add("@STARTTIME", entity.Starttime);

				parameters.Add("@INHOSTIMES", entity.Inhostimes);
				parameters.Add("@INHOSID", entity.Inhosid);
				parameters.Add("@PADNAMEID", entity.Padnameid);
				parameters.Add("@PADRECORDNO", entity.Padrecordno);

				return data.ExecuteNonQuery(cmdText, parameters);
            }
			catch(Exception ex)
            {
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion

		#region delete
		/// <summary>
		/// 删除一条数据
		/// </summary>
		/// <param name="inhostimes"></param>
		/// <param name="inhosid"></param>
		/// <param name="padnameid"></param>
		/// <param name="padrecordno"></param>
		/// <returns></returns>
		public int Delete(int inhostimes, string inhosid, string padnameid, string padrecordno)
        {
			try
            {
				const string cmdText = @"DELETE FROM E_PATIENTPADCONTROL WHERE INHOSTIMES=@INHOSTIMES AND INHOSID=@INHOSID AND PADNAMEID=@PADNAMEID AND PADRECORDNO=@PADRECORDNO";

				QueryParameterCollection parameters = new QueryParameterCollection();	
				parameters.Add("@INHOSTIMES", inhostimes);
				parameters.Add("@INHOSID", inhosid);
				parameters.Add("@PADNAMEID", padnameid);
				parameters.Add("@PADRECORDNO", padrecordno);
				return data.ExecuteNonQuery(cmdText, parameters);
            }
			catch(Exception ex)
            {
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion

		#region select

		#region GetAll
		public EntityList<EPatientpadcontrolData> GetAll()
        {
			return this.GetAll(null, null);
		}

		/// <summary>
		/// The meaning of context depends on the flag: true makes it an ORDER BY expression, false
		/// makes it a replacement base query. For example, GetAll(true, "STARTTIME") runs the
		/// default SELECT followed by " ORDER BY STARTTIME".
		/// </summary>
		public EntityList<EPatientpadcontrolData> GetAll(bool isOrderBy, string context)
        {
			if(isOrderBy)
            {
                return this.GetAll(context, null);
            }
			else
            {
                return this.GetAll(null, context);
			}
		}

		public EntityList<EPatientpadcontrolData> GetAll(string orderBy, string sqlText)
        {
			try
            {
				EntityList<EPatientpadcontrolData> entities = new EntityList<EPatientpadcontrolData>();

				// A null or empty orderBy adds nothing; otherwise the keyword and a leading space
				// are prepended here, so callers pass only the column list.
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				
				// A custom sqlText is used as given, with only the ORDER BY text appended after
				// it. The query runs with no parameters.
				sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT INHOSTIMES,ENDTIME,INHOSID,PADNAMEID,STARTTIME,PADRECORDNO FROM E_PATIENTPADCONTROL" + orderBy : sqlText + orderBy;

				using(IDataReader reader = data.ExecuteReader(sqlText))
				{
					while(reader.Read())
					{
						EPatientpadcontrolData entity = this.GetData(reader);
						entities.Add(entity);
					}
				}

				return entities;
            }
			catch(Exception ex)
            {
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion

		#region Get(string whereClause)
		public EntityList<EPatientpadcontrolData> Get(string whereClause)
        {
			return this.Get(whereClause, null, null);
		}

		/// <summary>
		/// Same flag convention as GetAll(bool, string): true treats context as the ORDER BY list,
		/// false as the base query.
		/// </summary>
		public EntityList<EPatientpadcontrolData> Get(string whereClause, bool isOrderBy, string context)
        {
			if(isOrderBy)
            {
                return this.Get(whereClause, context, null);
            }
			else
            {
                return this.Get(whereClause, null, context);
			}
		}

		public EntityList<EPatientpadcontrolData> Get(string whereClause, string orderBy, string sqlText)
        {
			try
            {
				EntityList<EPatientpadcontrolData> entities = new EntityList<EPatientpadcontrolData>();

				// For example, Get("INHOSTIMES=2", "STARTTIME", null) produces the default SELECT
				// followed by " WHERE INHOSTIMES=2 ORDER BY STARTTIME". The clause text goes into
				// the SQL unchanged and is not passed as a parameter.
				whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				
				// A custom sqlText gets WHERE and then ORDER BY appended, so it must end at a
				// point where a WHERE clause can follow.
				sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT INHOSTIMES,ENDTIME,INHOSID,PADNAMEID,STARTTIME,PADRECORDNO FROM E_PATIENTPADCONTROL" + whereClause + orderBy : sqlText + whereClause + orderBy;

				using(IDataReader reader = data.ExecuteReader(sqlText))
				{
					while(reader.Read())
					{
						EPatientpadcontrolData entity = this.GetData(reader);
						entities.Add(entity);
					}
				}

				return entities;
            }
			catch(Exception ex)
            {
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion

		#region GetByPrimaryKey

		public EPatientpadcontrolData GetByPrimaryKey(int currentinhosmark, string inhosid, string padnameid, string padrecordno)
        {
			return this.GetByPrimaryKey(currentinhosmark, inhosid, padnameid, padrecordno, null);
		}

		/// <summary>
		/// A custom sqlText receives the same four named parameters as the default query.
		/// </summary>
		public EPatientpadcontrolData GetByPrimaryKey(int inhostimes, string inhosid, string padnameid, string padrecordno, string sqlText)
        {
			try
            {
				EPatientpadcontrolData entity = null;

                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT INHOSTIMES,ENDTIME,INHOSID,PADNAMEID,STARTTIME,PADRECORDNO FROM E_PATIENTPADCONTROL WHERE INHOSTIMES=@INHOSTIMES AND INHOSID=@INHOSID AND PADNAMEID=@PADNAMEID AND PADRECORDNO=@PADRECORDNO" : sqlText;

				QueryParameterCollection parameters = new QueryParameterCollection();	
				parameters.Add("@INHOSTIMES", inhostimes);
				parameters.Add("@INHOSID", inhosid);
				parameters.Add("@PADNAMEID", padnameid);
				parameters.Add("@PADRECORDNO", padrecordno);

				using(IDataReader reader = data.ExecuteReader(sqlText, parameters))
				{
					// If several rows come back, each one overwrites entity, so the last row is
					// returned. If no row comes back, the method returns null.
					while(reader.Read())
					{
						entity = this.GetData(reader);
					}
				}
				
				return entity;
			}
            catch(Exception ex)
            {
				throw new LogonException(ex.Message, ex);
			}
		}



		#endregion

        /// <summary>
        /// 根据就诊流水号和次数查询关联文书
        /// </summary>
        /// <param name="inhosid">就诊流水号</param>
        /// <param name="inhostimes">次数</param>
        /// <returns></returns>
        public EntityList<EPatientpadcontrolData> GeyByInhosIdAndInhosTimes(string inhosid, int inhostimes)
        {
            try
            {
                EntityList<EPatientpadcontrolData> entities = new EntityList<EPatientpadcontrolData>();
                // LASTTIME is set only while PADSTATE is '书写'. It is the whole-day difference
                // times 86400 plus the difference in seconds since midnight, divided by 3600 and
                // rounded to one decimal, giving the hours from now until ENDTIME. For example,
                // ENDTIME one day ahead at a clock time one hour earlier gives 86400 - 3600 =
                // 82800 seconds, which is 23.0; a past ENDTIME gives a negative value. PADHINT is
                // '超期' when ENDTIME is earlier than the current time (state '书写') or earlier than
                // SUBMITDATE (any other state). When ENDTIME is null, both columns are null.
                string strSQL = @"SELECT E_PATIENTPADCONTROL.*,PADSTATE,REGISTERDATE,E_PATIENTPADRECORD.PADNAME,(CASE WHEN ENDTIME IS NULL THEN NULL ELSE (CASE PADSTATE WHEN '书写' THEN Cast(Cast(((DAYS(ENDTIME) - DAYS(CURRENT TIMESTAMP)) * 86400+ (MIDNIGHT_SECONDS(ENDTIME) - MIDNIGHT_SECONDS(CURRENT TIMESTAMP))) AS DECIMAL(18,2)) / 3600 AS DECIMAL(18,1)) ELSE NULL END) END) AS LASTTIME,(CASE WHEN ENDTIME IS NULL THEN NULL ELSE (CASE PADSTATE WHEN '书写' THEN (CASE WHEN (ENDTIME- CURRENT TIMESTAMP)<0 THEN '超期' ELSE NULL END) ELSE (CASE WHEN (ENDTIME- SUBMITDATE)<0 THEN '超期' ELSE NULL END) END) END) AS PADHINT FROM E_PATIENTPADCONTROL,E_PATIENTPADRECORD WHERE E_PATIENTPADCONTROL.PADNAMEID=E_PATIENTPADRECORD.PADNAMEID AND E_PATIENTPADCONTROL.INHOSID=E_PATIENTPADRECORD.INHOSID AND E_PATIENTPADCONTROL.INHOSTIMES=E_PATIENTPADRECORD.INHOSTIMES AND E_PATIENTPADCONTROL.PADRECORDNO = E_PATIENTPADRECORD.PADRECORDNO AND E_PATIENTPADCONTROL.INHOSTIMES=@INHOSTIMES AND E_PATIENTPADCONTROL.INHOSID=@INHOSID";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@INHOSTIMES", inhostimes);
                parameters.Add("@INHOSID", inhosid);
                // Only the four join conditions and the two parameters restrict rows, so one visit
                // can return many records, one per matching record row.
                using (IDataReader reader = data.ExecuteReader(strSQL, parameters))
                {
                    while (reader.Read())
                    {
                        // The callback copies the joined and computed columns. These columns exist
                        // only in this query, so the shared GetData cannot read them for the other
                        // queries.
                        EPatientpadcontrolData entity = GetData(reader, (iDataReader, ePatientpadcontrolData) =>
                        {
                            if (iDataReader["PADSTATE"] != DBNull.Value)
                            {
                                ePatientpadcontrolData.Padstate = iDataReader["PADSTATE"].ToString();
                            }
                            if (iDataReader["REGISTERDATE"] != DBNull.Value)
                            {
                                ePatientpadcontrolData.Registerdate = Convert.ToDateTime(iDataReader["REGISTERDATE"]);
                            }
                            if (iDataReader["PADNAME"] != DBNull.Value)
                            {
                                ePatientpadcontrolData.Padname = iDataReader["PADNAME"].ToString();
                            }
                            if (iDataReader["LASTTIME"] != DBNull.Value)
                            {
                                ePatientpadcontrolData.Lasttime = Convert.ToDecimal(iDataReader["LASTTIME"]);
                            }
                            if (iDataReader["PADHINT"] != DBNull.Value)
                            {
                                ePatientpadcontrolData.PadHint = iDataReader["PADHINT"].ToString();
                            }
                        });
                        entities.Add(entity);
                    }
                }
                return entities;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新开始时间 根据关联表更新时间
        /// </summary>
        /// <param name="inhostimes"></param>
        /// <param name="inhosid"></param>
        /// <param name="padnameid"></param>
        /// <param name="padrecordno"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public int ChangeStartTimeByPrimaryKey(int inhostimes, string inhosid, string padnameid, string padrecordno, DateTime starttime,DateTime? endtime)
        {
            const string cmdText = @"UPDATE E_PATIENTPADCONTROL SET STARTTIME=@STARTTIME,ENDTIME=@ENDTIME WHERE INHOSTIMES=@INHOSTIMES AND INHOSID=@INHOSID AND PADNAMEID=@PADNAMEID AND PADRECORDNO=@PADRECORDNO";

            try
            {
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@STARTTIME", starttime);
                parameters.Add("@ENDTIME", endtime);
                parameters.Add("@INHOSTIMES", inhostimes);
                parameters.Add("@INHOSID", inhosid);
                parameters.Add("@PADNAMEID", padnameid);
                parameters.Add("@PADRECORDNO", padrecordno);

                return data.ExecuteNonQuery(cmdText, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		#endregion
    }
}
