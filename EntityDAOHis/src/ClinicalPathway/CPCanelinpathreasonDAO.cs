/*
 * Reads and writes rows of CP_CANELINPATHREASON, keyed by REASONID and linked to a stay by INHOSID
 * and CURRENTINHOSMARK, using the IDataAccess given to the constructor. Insert, Update and Delete
 * bind values as named parameters. The Get and GetAll overloads concatenate SELECT text and map
 * each row to CPCanelinpathreasonData through GetData. GetReportData returns a DataSet that joins
 * the reasons to T_PATIENT_INFO, S_SICKNESSCODE, T_OPERATOR and T_OFFICE through both
 * H_INHOS_RECORD and H_LEAVEHOS_RECORD. Database errors are rethrown as LogonException, keeping
 * the original as the inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using EntityData.His.ClinicalPathway;

namespace EntityDAO.His.ClinicalPathway
{
	/// <summary>
    /// CPCanelinpathreason数据库访问类
	/// </summary>
	public class CPCanelinpathreasonDAO
	{
		/// <summary>
		/// Set once in the constructor and used by every query. A null passed in only fails at the
		/// first query, inside the try blocks, so it arrives as LogonException.
		/// </summary>
		private IDataAccess data;

		#region 构造函数
		/// <summary>
		/// CPCanelinpathreasonDAO 构造函数 
		/// </summary>
		/// <param name="data">IDataAccess对象实例</param>	
		public CPCanelinpathreasonDAO(IDataAccess data)
		{
			this.data = data;
		}
		#endregion
		
		#region 其他辅助方法
		/// <summary>
		/// 从IDataReader中读出数据，给CPCanelinpathreasonData实体赋值
		/// </summary>
		/// <param name="reader">IDataReader</param>
		/// <returns>CPCanelinpathreasonData实体</returns>
		private CPCanelinpathreasonData GetData(IDataReader reader)
		{
			// With no callback, only the seven table columns are mapped.
			return GetData(reader, null);
		}
        
		/// <summary>
		/// 从IDataReader中读出数据，给CPCanelinpathreasonData实体赋值
		/// </summary>
		/// <param name="reader">IDataReader</param>
		/// <param name="action">回调函数</param>
		/// <returns>CPCanelinpathreasonData实体</returns>
		private CPCanelinpathreasonData GetData(IDataReader reader, Action<IDataReader, CPCanelinpathreasonData> action)
		{
			// NULL columns are skipped and leave the property at its default. All seven columns
			// must be present in the result set, including when a caller supplies sqlText.
			CPCanelinpathreasonData entity = new CPCanelinpathreasonData();
			//住院次数
			if(reader["CURRENTINHOSMARK"] != DBNull.Value)
			{
				// Convert.ToInt32 accepts any numeric column type, so a decimal 3.0 becomes 3.
				entity.Currentinhosmark =  (int?)Convert.ToInt32(reader["CURRENTINHOSMARK"]);
			}
			//ICD码
			if(reader["ICDCODE"] != DBNull.Value)
			{
				entity.Icdcode = reader["ICDCODE"].ToString();
			}
			//住院流水号
			if(reader["INHOSID"] != DBNull.Value)
			{
				entity.Inhosid = reader["INHOSID"].ToString();
			}
			//操作时间
			if(reader["OPERATORTIME"] != DBNull.Value)
			{
				entity.Operatortime = Convert.ToDateTime(reader["OPERATORTIME"]);
			}
			//操作员工号
			if(reader["OPERATORUSER"] != DBNull.Value)
			{
				entity.Operatoruser = reader["OPERATORUSER"].ToString();
			}
			//退出原因
			if(reader["REASONCONTENT"] != DBNull.Value)
			{
				entity.Reasoncontent = reader["REASONCONTENT"].ToString();
			}
			//序列号
			if(reader["REASONID"] != DBNull.Value)
			{
				entity.Reasonid = reader["REASONID"].ToString();
			}
			// The callback runs after the standard columns are set, so it can add or overwrite
			// values before AcceptChange.
			if (action != null) 
			{
				action(reader, entity);
			}
			// Called last, so the callback's assignments are included.
			entity.AcceptChange();
			return entity;
		}

        #region 增、改、删方法
        /// <summary>
		/// 添加一条CPCanelinpathreason记录
		/// </summary>
		/// <param name="entity">CPCanelinpathreasonData实体</param>
		/// <returns>执行所影响的行数</returns>
		public int Insert(CPCanelinpathreasonData entity)
		{
			try
			{
                // Whatever Operatortime the caller set is replaced with the local clock of the
                // machine running this code, and the caller's entity keeps that new value. The
                // stored time is therefore the moment of insertion.
                entity.Operatortime = System.DateTime.Now;
			    // REASONID is taken from the entity and nothing here generates it.
			    string strSql = @"INSERT INTO CP_CANELINPATHREASON (CURRENTINHOSMARK,ICDCODE,INHOSID,OPERATORTIME,OPERATORUSER,REASONCONTENT,REASONID) VALUES (@CURRENTINHOSMARK,@ICDCODE,@INHOSID,@OPERATORTIME,@OPERATORUSER,@REASONCONTENT,@REASONID)";
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@CURRENTINHOSMARK", entity.Currentinhosmark);
				parameters.Add("@ICDCODE", entity.Icdcode);
				parameters.Add("@INHOSID", entity.Inhosid);
				parameters.Add("@OPERATORTIME", entity.Operatortime);
				parameters.Add("@OPERATORUSER", entity.Operatoruser);
				parameters.Add("@REASONCONTENT", entity.Reasoncontent);
				parameters.Add("@REASONID", entity.Reasonid);
				return data.ExecuteNonQuery( strSql, parameters);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
        
		/// <summary>
		/// 修改一条CPCanelinpathreason记录
		/// </summary>
		/// <param name="entity">CPCanelinpathreasonData实体</param>
		/// <returns>执行所影响的行数</returns>
		public int Update(CPCanelinpathreasonData entity)
		{
			try
			{
			    // Unlike Insert, Update does not stamp the time, so OPERATORTIME gets whatever the
			    // entity holds. REASONID appears only in WHERE, so it cannot be changed through
			    // this method. The method returns 0 when no row matches.
			    string strSql = @"UPDATE CP_CANELINPATHREASON SET CURRENTINHOSMARK=@CURRENTINHOSMARK,ICDCODE=@ICDCODE,INHOSID=@INHOSID,OPERATORTIME=@OPERATORTIME,OPERATORUSER=@OPERATORUSER,REASONCONTENT=@REASONCONTENT WHERE REASONID=@REASONID";
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@CURRENTINHOSMARK", entity.Currentinhosmark);
				parameters.Add("@ICDCODE", entity.Icdcode);
				parameters.Add("@INHOSID", entity.Inhosid);
				parameters.Add("@OPERATORTIME", entity.Operatortime);
				parameters.Add("@OPERATORUSER", entity.Operatoruser);
				parameters.Add("@REASONCONTENT", entity.Reasoncontent);
				parameters.Add("@REASONID", entity.Reasonid);
				return data.ExecuteNonQuery( strSql, parameters);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
        
		/// <summary>
		/// 根据REASONID删除一条CPCanelinpathreason记录
		/// </summary>
		/// <param name="reasonid">reasonid</param>
		/// <returns>执行所影响的行数</returns>
		public int Delete(string reasonid)
		{
			try
			{
				string strSql = @"DELETE FROM CP_CANELINPATHREASON WHERE REASONID=@REASONID";
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@REASONID", reasonid);
				// Returns 0 when no row has that REASONID.
				return data.ExecuteNonQuery( strSql, parameters);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
        #endregion

		#region 查询方法

		/// <summary>
		/// 根据条件查询所有CPCanelinpathreason记录，返回CPCanelinpathreasonData集合
		/// </summary>
		/// <returns>CPCanelinpathreasonData集合</returns>
		public EntityList<CPCanelinpathreasonData> GetAll()
		{
			// With both arguments null, this selects every row in the table with no ordering.
			return GetAll(null,null);
		}
		
		/// <summary>
		/// 根据条件查询所有CPCanelinpathreason记录，返回CPCanelinpathreasonData集合
		/// </summary>
		/// <param name="isOrderBy">是否按SqlText 排序为Ture可用</param>
		/// <param name="context">传入条件或 排序条件</param>
		/// <returns>CPCanelinpathreasonData集合</returns>
		public EntityList<CPCanelinpathreasonData> GetAll(bool isOrderBy, string context)
		{
			// true uses context as the ORDER BY expression. false runs context as a complete
			// SELECT, for example "SELECT ... FROM CP_CANELINPATHREASON WHERE ICDCODE='X'", with
			// nothing appended.
			if(isOrderBy)
			{
				return GetAll(context,null);
			}
			else
			{
				return GetAll(null,context);
			}
		}
		
		/// <summary>
		/// 根据条件查询所有CPCanelinpathreason记录，返回CPCanelinpathreasonData集合
		/// </summary>
		/// <param name="orderBy">排序</param>
		/// <param name="sqlText">自定义SQL语句</param>
		/// <returns>CPCanelinpathreasonData集合</returns>
		public EntityList<CPCanelinpathreasonData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				EntityList<CPCanelinpathreasonData> entityl = new EntityList<CPCanelinpathreasonData>();
				// " ORDER BY " is added here, so orderBy must be the bare expression. An empty
				// string counts as null.
				orderBy = string.IsNullOrEmpty(orderBy)?string.Empty:" ORDER BY "+orderBy;
				// A custom sqlText replaces the default statement and gets the ORDER BY appended.
				// It must still return the seven columns that GetData reads.
				sqlText = string.IsNullOrEmpty(sqlText)?(@"SELECT CURRENTINHOSMARK,ICDCODE,INHOSID,OPERATORTIME,OPERATORUSER,REASONCONTENT,REASONID FROM CP_CANELINPATHREASON"+orderBy):(sqlText+orderBy);
				// The using block closes the reader even if mapping a row throws.
				using (IDataReader reader = data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
						CPCanelinpathreasonData entity = GetData(reader);
						entityl.Add(entity);
					}
				}
				return entityl;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据条件查询所有CPCanelinpathreason记录，返回CPCanelinpathreasonData集合
		/// </summary>
		/// <param name="whereClause">查询条件</param>
		/// <returns>CPCanelinpathreasonData集合</returns>
		public EntityList<CPCanelinpathreasonData> Get(string whereClause)
		{
			return Get(whereClause,null,null);
		}
		
		/// <summary>
		/// 根据条件查询所有CPCanelinpathreason记录，返回CPCanelinpathreasonData集合
		/// </summary>
		/// <param name="whereClause">查询条件</param>
		/// <param name="isOrderBy">是否按SqlText 排序为Ture可用</param>
		/// <param name="context">传入条件或 排序条件</param>
		/// <returns>CPCanelinpathreasonData集合</returns>
		public EntityList<CPCanelinpathreasonData> Get(string whereClause,bool isOrderBy, string context)
		{
			// true makes context the ORDER BY expression and false makes it a replacement SELECT.
			// whereClause is applied in both cases.
			if(isOrderBy)
			{
				return Get(whereClause,context,null);
			}
			else
			{
				return Get(whereClause,null,context);
			}
		}
		
		/// <summary>
		/// 根据条件查询所有CPCanelinpathreason记录，返回CPCanelinpathreasonData集合
		/// </summary>
		/// <param name="whereClause">查询条件</param>
		/// <param name="orderBy">排序</param>
		/// <param name="sqlText">自定义SQL语句</param>
		/// <returns>CPCanelinpathreasonData集合</returns>
		public EntityList<CPCanelinpathreasonData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				EntityList<CPCanelinpathreasonData> entityl = new EntityList<CPCanelinpathreasonData>();
				// Example: Get("INHOSID='100'", "OPERATORTIME DESC", null) runs the default SELECT
				// followed by " WHERE INHOSID='100' ORDER BY OPERATORTIME DESC".
				whereClause = string.IsNullOrEmpty(whereClause)?string.Empty:" WHERE "+whereClause;
				orderBy = string.IsNullOrEmpty(orderBy)?string.Empty:" ORDER BY "+orderBy;
				// With a custom sqlText, the WHERE and ORDER BY parts are appended after it. When
				// those arguments are given, the custom text must not end in its own WHERE or
				// ORDER BY.
				sqlText = string.IsNullOrEmpty(sqlText)?(@"SELECT CURRENTINHOSMARK,ICDCODE,INHOSID,OPERATORTIME,OPERATORUSER,REASONCONTENT,REASONID FROM CP_CANELINPATHREASON"+whereClause+orderBy):(sqlText+whereClause+orderBy);
				using (IDataReader reader = data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
						CPCanelinpathreasonData entity = GetData(reader);
						entityl.Add(entity);
					}
				}
				return entityl;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据主键查询所有CPCanelinpathreason记录
		/// </summary>
		/// <param name="reasonid">reasonid</param>
		/// <returns>CPCanelinpathreasonData实例</returns>
		public CPCanelinpathreasonData GetByPrimaryKey(string reasonid)
		{
			return GetByPrimaryKey(reasonid,null);
		}
        
		/// <summary>
		/// 根据主键查询所有CPCanelinpathreason记录
		/// </summary>
		/// <param name="reasonid">reasonid</param>
		/// <param name="sqlText">自定义SQL语句</param>
		/// <returns>CPCanelinpathreasonData实例</returns>
		public CPCanelinpathreasonData GetByPrimaryKey(string reasonid, string sqlText)
		{
			try
			{
				CPCanelinpathreasonData entity = null;
				// A custom sqlText replaces the default statement. @REASONID is always added, so
				// the custom text should use that parameter name.
				sqlText = string.IsNullOrEmpty(sqlText)?(@"SELECT CURRENTINHOSMARK,ICDCODE,INHOSID,OPERATORTIME,OPERATORUSER,REASONCONTENT,REASONID FROM CP_CANELINPATHREASON WHERE REASONID=@REASONID"):sqlText;
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@REASONID", reasonid);
				
				using (IDataReader reader = data.ExecuteReader(sqlText, parameters))
				{
					// If several rows match, the last one read wins. No matching row returns null.
					while (reader.Read())
					{
						entity = GetData(reader);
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
		
		#endregion

        #region 退出临床路径原因查询
        /// <summary>
        /// 退出临床路径原因查询
        /// </summary>
        public System.Data.DataSet GetReportData(DateTime? startTime, DateTime? endTime, string icdcode, string officeid)
        {
            try
            {
                // The two halves of the UNION ALL differ only in the record table aliased h, and
                // {0} marks the same filter slot in each. UNION ALL keeps duplicates, so a stay
                // found in both record tables yields two rows. All joins are inner, so a reason
                // with no matching patient, ICD code, operator or office row is left out.
                string strSql = @"SELECT ci.INHOSID,ci.CURRENTINHOSMARK,ci.ICDCODE,ci.OPERATORTIME,ci.REASONCONTENT,p.PATIENTNAME,p.SEX,o.OPERATORNAME,c.SICKNESSNAME
                            ,t.OFFICE 
                            FROM CP_CANELINPATHREASON ci,H_INHOS_RECORD h,T_PATIENT_INFO p,S_SICKNESSCODE c,T_OPERATOR o,T_OFFICE t
                            where ci.INHOSID = h.INHOSID and ci.CURRENTINHOSMARK = h.CURRENTINHOSMARK
                            and h.DIAGNOSEID = p.DIAGNOSEID and ci.ICDCODE = c.ICD and ci.OPERATORUSER = o.OPERATORID
                            and h.INHOSOFFICEID = t.OFFICEID
                            {0}

                            union all

                            SELECT ci.INHOSID,ci.CURRENTINHOSMARK,ci.ICDCODE,ci.OPERATORTIME,ci.REASONCONTENT,p.PATIENTNAME,p.SEX,o.OPERATORNAME,c.SICKNESSNAME 
                            ,t.OFFICE 
                            FROM CP_CANELINPATHREASON ci,H_LEAVEHOS_RECORD h,T_PATIENT_INFO p,S_SICKNESSCODE c,T_OPERATOR o,T_OFFICE t
                            where ci.INHOSID = h.INHOSID and ci.CURRENTINHOSMARK = h.CURRENTINHOSMARK
                            and h.DIAGNOSEID = p.DIAGNOSEID and ci.ICDCODE = c.ICD and ci.OPERATORUSER = o.OPERATORID
                            and h.INHOSOFFICEID = t.OFFICEID
                            {0}";

                QueryParameterCollection parameters = new QueryParameterCollection();

                // Filter fragments accumulate here. With no arguments it stays empty, and both
                // halves run unfiltered.
                string param = string.Empty;

                // The date range applies only when both ends are given; a single bound is ignored.
                // The range includes startTime and excludes endTime, so a start at midnight and an
                // end at the next midnight cover exactly one day.
                if (startTime.HasValue && endTime.HasValue)
                {
                    param += " and ci.OPERATORTIME >= @STARTTIME AND ci.OPERATORTIME < @ENDTIME ";
                    parameters.Add("@STARTTIME", (DateTime)startTime);
                    parameters.Add("@ENDTIME", (DateTime)endTime);
                }

                if (!string.IsNullOrEmpty(icdcode))
                {
                    param += " and ci.ICDCODE = @ICDCODE ";
                    parameters.Add("@ICDCODE", icdcode);
                }

                if (!string.IsNullOrEmpty(officeid))
                {
                    // h.INHOSOFFICEID works in both halves because each half aliases its own
                    // record table as h.
                    param += " and h.INHOSOFFICEID = @OFFICEID ";
                    parameters.Add("@OFFICEID", officeid);
                }


                // string.Format inserts the same fragment into both {0} slots, so each parameter
                // name appears twice in the final text. The filter values themselves travel as
                // parameters, not as SQL text.
                return data.ExecuteDataset(string.Format(strSql,param), parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
