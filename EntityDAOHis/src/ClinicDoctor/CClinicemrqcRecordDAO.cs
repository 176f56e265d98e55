/*
 * Maps rows of the C_CLINICEMRQC_RECORD table to CClinicemrqcRecordData entities and back through
 * an injected IDataAccess. Insert, Update and Delete send parameterized statements and return the
 * count that ExecuteNonQuery reports. The query methods build a SELECT, read it row by row and
 * convert each row with GetData. The overloads of each query lead into one three-string form,
 * where a bool decides whether the context string is an ORDER BY list or replacement SQL text. Two
 * report methods aggregate the record table with C_CLINICEMRQC_DETAIL over an OPERATORDATE range
 * into a DataSet, and most methods rethrow failures as LogonException with the original as inner
 * exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using Sylatro.Data;
using EntityData.His.ClinicDoctor;

namespace EntityDAO.His.ClinicDoctor
{
	public class CClinicemrqcRecordDAO
	{
		/// <summary>
		/// Connection abstraction shared by every method; it is set once by the constructor and
		/// never replaced.
		/// </summary>
		private IDataAccess data = null;
		public CClinicemrqcRecordDAO(IDataAccess data)
		{
			this.data=data;
		}

		#region Private Method
		private CClinicemrqcRecordData GetData(IDataReader reader)
		{
			return GetData(reader, null);
		}

		/// <summary>
		/// Copies each column only when it is not DBNull, so null columns leave the entity's
		/// default values. The optional callback runs after the standard columns and before
		/// AcceptChange, so it can read extra columns of the same row and set more fields first.
		/// </summary>
		private CClinicemrqcRecordData GetData(IDataReader reader, Action<IDataReader, CClinicemrqcRecordData> action)
		{
			CClinicemrqcRecordData entity = new CClinicemrqcRecordData ();
			if(reader["RECORDID"] != DBNull.Value)
			{
				entity.Recordid = reader["RECORDID"].ToString();
			}
			if(reader["DIAGNOSEID"] != DBNull.Value)
			{
				entity.Diagnoseid = reader["DIAGNOSEID"].ToString();
			}
			if(reader["REGISTERID"] != DBNull.Value)
			{
				entity.Registerid = reader["REGISTERID"].ToString();
			}
			if(reader["STATE"] != DBNull.Value)
			{
				// Convert.ToInt32 accepts whatever numeric type the provider returns for STATE.
				entity.State = Convert.ToInt32(reader["STATE"]);
			}
			if(reader["OPERATORDATE"] != DBNull.Value)
				entity.Operatordate = Convert.ToDateTime(reader["OPERATORDATE"]);
			if(reader["OPERATORID"] != DBNull.Value)
				entity.Operatorid=reader["OPERATORID"].ToString();
			if(reader["DOCTORID"] != DBNull.Value)
				entity.Doctorid=reader["doctorid"].ToString();
			if(reader["officeid"] != DBNull.Value)
				entity.Officeid=reader["officeid"].ToString();

			if (action!=null)
			{
				action(reader,entity);
			}
			entity.AcceptChange();
			return entity;
		}
		#endregion

		/// <summary>
		/// Writes all eight columns from the entity, including any left at their defaults.
		/// </summary>
		public int Insert(CClinicemrqcRecordData  entity)
		{
			try{
                string sql = "INSERT INTO C_CLINICEMRQC_RECORD (RECORDID,DIAGNOSEID,REGISTERID,STATE,OPERATORDATE,OPERATORID,DOCTORID,OFFICEID) VALUES (@RECORDID,@DIAGNOSEID,@REGISTERID,@STATE,@OPERATORDATE,@OPERATORID,@DOCTORID,@OFFICEID)";
				QueryParameterCollection sqlParams = new QueryParameterCollection();
				sqlParams.Add("@RECORDID",entity.Recordid);
				sqlParams.Add("@DIAGNOSEID",entity.Diagnoseid);
				sqlParams.Add("@REGISTERID",entity.Registerid);
				sqlParams.Add("@STATE",entity.State);
				sqlParams.Add("@OPERATORDATE",entity.Operatordate);
				sqlParams.Add("@OPERATORID",entity.Operatorid);
				sqlParams.Add("@DOCTORID",entity.Doctorid);
				sqlParams.Add("@OFFICEID",entity.Officeid);
				return data.ExecuteNonQuery(sql,sqlParams);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// Matches the row by RECORDID and overwrites every other column with the entity's current
		/// values. When no row has that RECORDID, nothing is changed.
		/// </summary>
		public int Update(CClinicemrqcRecordData entity)
		{	
			try{
                string sql = "UPDATE C_CLINICEMRQC_RECORD SET DIAGNOSEID=@DIAGNOSEID,REGISTERID=@REGISTERID,STATE=@STATE,OPERATORDATE = @OPERATORDATE,OPERATORID = @OPERATORID,DOCTORID = @DOCTORID,OFFICEID = @OFFICEID WHERE RECORDID=@RECORDID";
				QueryParameterCollection sqlParams = new QueryParameterCollection();
				sqlParams.Add("@DIAGNOSEID",entity.Diagnoseid);
				sqlParams.Add("@REGISTERID",entity.Registerid);
				sqlParams.Add("@STATE",entity.State);
				sqlParams.Add("@RECORDID",entity.Recordid);
				sqlParams.Add("@OPERATORDATE",entity.Operatordate);
				sqlParams.Add("@OPERATORID",entity.Operatorid);
				sqlParams.Add("@DOCTORID",entity.Doctorid);
				sqlParams.Add("@OFFICEID",entity.Officeid);
				return data.ExecuteNonQuery(sql,sqlParams);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// Removes at most the row whose RECORDID equals the argument.
		/// </summary>
		public int Delete(string recordid)
		{
			try{
                string sql = "DELETE FROM C_CLINICEMRQC_RECORD WHERE RECORDID=@RECORDID";
                QueryParameterCollection sqlParams = new QueryParameterCollection();
				sqlParams.Add("@RECORDID",recordid);
				return data.ExecuteNonQuery(sql,sqlParams);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		#region Query
		public EntityList<CClinicemrqcRecordData> GetAll()
		{
			return GetAll(null,null);
		}

		/// <summary>
		/// With isOrderBy true, context becomes the ORDER BY list. For example, GetAll(true,
		/// "STATE") runs the default SELECT followed by " ORDER BY STATE". With isOrderBy false,
		/// context replaces the whole SELECT text.
		/// </summary>
		public EntityList<CClinicemrqcRecordData> GetAll(bool isOrderBy, string context)
		{
			if (isOrderBy)
			{
				return GetAll(context, null);
			}
			else
			{
				return GetAll(null,context);
			}
		}

		public EntityList<CClinicemrqcRecordData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				EntityList<CClinicemrqcRecordData> list = new EntityList<CClinicemrqcRecordData>();
				// A null or empty orderBy adds nothing, so the default SELECT runs unsorted.
				orderBy = string.IsNullOrEmpty(orderBy)? string.Empty : " ORDER BY " + orderBy;
                // Custom sqlText replaces the default SELECT, but the ORDER BY is still appended.
                // The custom query must return every column GetData indexes by name.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT RECORDID,DIAGNOSEID,REGISTERID,STATE,OPERATORDATE,OPERATORID,DOCTORID,OFFICEID FROM C_CLINICEMRQC_RECORD" + orderBy : sqlText + orderBy;

				// The using block disposes the reader once the loop has consumed all rows or an
				// exception escapes.
				using (IDataReader reader = data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
						CClinicemrqcRecordData entityTemp = GetData(reader);
						list.Add(entityTemp);
					}
				}
				return list;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public EntityList<CClinicemrqcRecordData> Get(string whereClause)
		{
			return Get(whereClause, null, null);
		}

		/// <summary>
		/// Same split as GetAll: isOrderBy picks whether context is the ORDER BY list or the base
		/// SQL. The where clause is passed through either way.
		/// </summary>
		public EntityList<CClinicemrqcRecordData> Get(string whereClause, bool isOrderBy, string context)
		{
			if (isOrderBy)
			{
				return Get(whereClause, context, null);
			}
			else
			{
				return Get(whereClause, null, context);
			}
		}

		public EntityList<CClinicemrqcRecordData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				EntityList<CClinicemrqcRecordData> list = new EntityList<CClinicemrqcRecordData>();
				// The caller's condition text is inserted verbatim after " WHERE ". For example,
				// Get("STATE=1", "OPERATORDATE", null) yields "SELECT ... FROM
				// C_CLINICEMRQC_RECORD WHERE STATE=1 ORDER BY OPERATORDATE".
				whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
				orderBy = string.IsNullOrEmpty(orderBy)? string.Empty : " ORDER BY " + orderBy;
                // With custom sqlText, WHERE and ORDER BY are appended to it. The custom text
                // therefore must not already end in its own WHERE clause when whereClause is
                // given.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT RECORDID,DIAGNOSEID,REGISTERID,STATE,OPERATORDATE,OPERATORID,DOCTORID,OFFICEID FROM C_CLINICEMRQC_RECORD" + whereClause + orderBy : sqlText + whereClause + orderBy;

				using (IDataReader reader = data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
						CClinicemrqcRecordData entityTemp = GetData(reader);
						list.Add(entityTemp);
					}
				}
				return list;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public CClinicemrqcRecordData GetByPrimaryKey(string recordid)
		{
			return GetByPrimaryKey(recordid, null);
		}

		public CClinicemrqcRecordData GetByPrimaryKey(string recordid, string sqlText)
		{
			try
			{
				CClinicemrqcRecordData entity = null; 
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT RECORDID,DIAGNOSEID,REGISTERID,STATE,OPERATORDATE,OPERATORID,DOCTORID,OFFICEID  FROM C_CLINICEMRQC_RECORD WHERE RECORDID=@RECORDID" : sqlText;
                QueryParameterCollection sqlParams = new QueryParameterCollection();
				sqlParams.Add("@RECORDID",recordid);
				using (IDataReader reader = data.ExecuteReader(sqlText,sqlParams))
				{
					while(reader.Read())
					{
						entity = GetData(reader);
					}
				}
				return entity;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
        #endregion


        #region 报表
        /// <summary>
        /// findType 0 groups by OFFICEID and 1 groups by DOCTORID. Each row gives NUM, the detail
        /// rows per question type, and NUMS, the records in the date range for that office or
        /// doctor. SORT ranks rows by NUM/NUMS, and BL is returned as an empty string.
        /// </summary>
        public DataSet GetReportData(int findType, string Office, string Doctor, string startDate, string endDate)
        {
            string sqlDept = string.Empty;
            // Each filter is only spliced into its matching branch: the office filter into case 0
            // and the doctor filter into case 1. There it extends the inner join's ON condition,
            // which drops rows of other offices or doctors.
            string condOffice = string.IsNullOrEmpty(Office) ? string.Empty : " AND TA.OFFICEID=@OFFICE ";
            string condDoctor = string.IsNullOrEmpty(Doctor) ? string.Empty : " AND TA.DOCTORID = @DOCTOR ";
            switch (findType)
            {
                case 0://按科室
                    // The DECIMAL casts keep the ratio fractional. NUM 3 over NUMS 10 ranks on
                    // 0.30 rather than on integer division's 0. ROUND to two places means ratios
                    // such as 0.301 and 0.304 tie at 0.30.
                    sqlDept = @"SELECT TA.OFFICEID as NAME,TA.QUESTIONTYPE,NUM,NUMS,ROWNUMBER() OVER(ORDER BY ROUND(DECIMAL(NUM)/DECIMAL(NUMS),2) DESC) AS SORT,'' as BL
                            FROM
	                            (
	                            SELECT OFFICEID,QUESTIONTYPE,COUNT(B.RECORDID) AS NUM
	                            FROM C_CLINICEMRQC_DETAIL AS A
	                            LEFT JOIN C_CLINICEMRQC_RECORD AS B ON A.RECORDID = B.RECORDID
                                WHERE OPERATORDATE BETWEEN @STARTDATE AND @ENDDATE
	                            GROUP BY OFFICEID,QUESTIONTYPE
	                            ) 
	                            AS TA JOIN
	                            (
	                            SELECT COUNT(*)AS NUMS,OFFICEID 
	                            FROM C_CLINICEMRQC_RECORD AS A
                                WHERE OPERATORDATE BETWEEN @STARTDATE AND @ENDDATE
	                            GROUP BY OFFICEID
	                            ) AS TB
	                            ON TA.OFFICEID = TB.OFFICEID " + condOffice;

                    // This final ORDER BY sets the output order by office and question type. SORT
                    // only carries the ratio rank as a column.
                    sqlDept = sqlDept + " ORDER BY TA.OFFICEID,TA.QUESTIONTYPE ";
                    
                    break;
                case 1://按医生
                    sqlDept = @"SELECT TA.DOCTORID as NAME,TA.QUESTIONTYPE,NUM,NUMS,ROWNUMBER() OVER(ORDER BY ROUND(DECIMAL(NUM)/DECIMAL(NUMS),2) DESC) AS SORT,'' as BL
                            FROM
	                            (
	                            SELECT QUESTIONTYPE,COUNT(*) AS NUM,DOCTORID
	                            FROM C_CLINICEMRQC_DETAIL AS A
	                            LEFT JOIN C_CLINICEMRQC_RECORD AS B ON A.RECORDID = B.RECORDID
	                            WHERE OPERATORDATE BETWEEN @STARTDATE AND @ENDDATE
	                            GROUP BY DOCTORID,QUESTIONTYPE
	                            ) 
	                            AS TA JOIN
	                            (
	                         SELECT COUNT(*)AS NUMS,DOCTORID 
	                            FROM C_CLINICEMRQC_RECORD AS A
                                WHERE OPERATORDATE BETWEEN @STARTDATE AND @ENDDATE
	                            GROUP BY DOCTORID
	                            ) AS TB
	                            ON TA.DOCTORID = TB.DOCTORID " + condDoctor;

                    sqlDept = sqlDept + " ORDER BY TA.DOCTORID,TA.QUESTIONTYPE ";
                    
                    break;
            }


            DataSet ds = new DataSet();
            // All four parameters are added whether or not the matching filter text is in the SQL.
            QueryParameterCollection dbParms = new QueryParameterCollection();
            dbParms.Add("@startDate", startDate);
            dbParms.Add("@endDate", endDate);
            dbParms.Add("@DOCTOR", Doctor);
            dbParms.Add("@OFFICE", Office);
            data.ExecuteDataset(sqlDept, dbParms, ds);
            return ds;
        }

        /// <summary>
        /// 病历评价统计
        /// </summary>
        public DataSet FindQcWork(string startDate, string endDate)
        {
            // For each OPERATORID in the date range: NUM counts all its records and HG counts
            // those with STATE 1. BHG counts those with STATE 0 that have at least one detail row,
            // and DETAILCOUNT sums those records' detail rows. For example, 5 records, 3 in state
            // 1 and 2 in state 0 with 4 and 1 details, give NUM 5, HG 3, BHG 2, DETAILCOUNT 5. The
            // LEFT JOINs return null HG or BHG for operators with none.
            string sql = @"SELECT TA.OPERATORID,NUM,HG,BHG,DETAILCOUNT
                            FROM
                            (
	                            SELECT OPERATORID,COUNT(*) NUM 
	                            FROM  C_CLINICEMRQC_RECORD 
                                WHERE OPERATORDATE BETWEEN @STARTDATE AND  @ENDDATE
	                            GROUP BY OPERATORID
                            ) TA
                            LEFT JOIN 
                            (
	                            SELECT OPERATORID ,COUNT(*) HG
	                            FROM C_CLINICEMRQC_RECORD 
                                WHERE OPERATORDATE BETWEEN @STARTDATE AND  @ENDDATE AND STATE =1
	                            GROUP BY OPERATORID 
                            ) TB ON TA.OPERATORID  = TB.OPERATORID
                            LEFT JOIN 
                            (
                                select OPERATORID ,COUNT(*) BHG,sum(t.detailcount) as DETAILCOUNT	 
                                from C_CLINICEMRQC_RECORD ,(select RECORDID,count(*)as detailcount from C_CLINICEMRQC_DETAIL group by RECORDID) t
                                where OPERATORDATE BETWEEN @STARTDATE AND  @ENDDATE  
                                 AND STATE =0	 and C_CLINICEMRQC_RECORD.RECORDID = t.RECORDID
                                group by OPERATORID 
                            ) TC ON TA.OPERATORID = TC.OPERATORID";
            try
            {
                QueryParameterCollection dbParms = new QueryParameterCollection();
                dbParms.Add("@startDate", startDate);
                dbParms.Add("@endDate", endDate);
                DataSet ds = new DataSet();
                // ExecuteDataset fills the DataSet passed in, which is then returned to the
                // caller.
                data.ExecuteDataset(sql, dbParms,ds);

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
