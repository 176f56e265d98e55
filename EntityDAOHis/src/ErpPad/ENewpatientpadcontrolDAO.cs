/*
 * Reads and writes rows of the E_NEWPATIENTPADCONTROL table through an injected IDataAccess
 * object, which is passed into the constructor and used by every public method. Queries that
 * return typed results stream their rows through the private GetData mapper into EntityList
 * collections. Other queries fill a DataSet directly, either with joined columns from pad-type,
 * control-type, in-hospital and leave-hospital tables or with all columns of the table itself.
 * Many of these queries build optional filter fragments and a matching parameter set, adding each
 * parameter only when its fragment is present. Each public method wraps any failure in a
 * LogonException that carries the original message and exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using SystemFramework.NewCommon;
using EntityData.His.ErpPad;

namespace EntityDAO.His.ErpPad
{
    /// <summary>
    /// Each public method opens its own command through the shared data object, so the class keeps
    /// no per-query state between calls.
    /// </summary>
    public class ENewpatientpadcontrolDAO
    {
        /// <summary>
        /// The only state: the data-access object given to the constructor, used by every query and
        /// command below.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// The argument is stored as given without a null check, so a null here only surfaces on
        /// the first query.
        /// </summary>
        public ENewpatientpadcontrolDAO(IDataAccess data)
        {
            this.data = data;
        }


        /// <summary>
        /// Convenience overload for the plain eight-column queries that need no extra columns
        /// mapped.
        /// </summary>
        private ENewpatientpadcontrolData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }

        /// <summary>
        /// Maps the reader's current row to a new entity by column name, so any query fed through
        /// here must return all eight columns named below; a missing column makes the name lookup
        /// fail. Columns holding DBNull are skipped and keep the entity's default value. The
        /// optional action lets a caller copy extra joined columns after the standard ones.
        /// Example: a row with ISCOMPLETE = 0 and COMPLETETIME = NULL yields Iscomplete = 0 and an
        /// untouched Completetime.
        /// </summary>
        private ENewpatientpadcontrolData GetData(IDataReader reader, Action<IDataReader, ENewpatientpadcontrolData> action) 
	    {
		    ENewpatientpadcontrolData entity=new ENewpatientpadcontrolData();			
		    // Each column is tested against DBNull before converting, because Convert.ToDateTime
		    // and Convert.ToInt32 on DBNull.Value would throw.
		    if (reader["COMPLETETIME"]!=DBNull.Value)
		    {
			    entity.Completetime=Convert.ToDateTime(reader["COMPLETETIME"]);
		    }

		    if (reader["CURRENTINHOSMARK"]!=DBNull.Value)
		    {
			    entity.Currentinhosmark=Convert.ToInt32(reader["CURRENTINHOSMARK"]);
		    }
      
		    if (reader["INHOSID"]!=DBNull.Value)
		    {
			    entity.Inhosid=reader["INHOSID"].ToString();
		    }

		    if (reader["INHOSTIMES"]!=DBNull.Value)
		    {
			    entity.Inhostimes=Convert.ToInt32(reader["INHOSTIMES"]);
		    }

		    if (reader["ISCOMPLETE"]!=DBNull.Value)
		    {
			    entity.Iscomplete=Convert.ToInt32(reader["ISCOMPLETE"]);
		    }

		    if (reader["PADCONTROLRECORDID"]!=DBNull.Value)
		    {
			    entity.Padcontrolrecordid=reader["PADCONTROLRECORDID"].ToString();
		    }

		    if (reader["PADNAMEID"]!=DBNull.Value)
		    {
			    entity.Padnameid=reader["PADNAMEID"].ToString();
		    }

		    if (reader["STARTTIME"]!=DBNull.Value)
		    {
			    entity.Starttime=Convert.ToDateTime(reader["STARTTIME"]);
		    }

		    // The callback runs before AcceptChange, so its assignments happen before that call,
		    // just like the standard columns.
		    if (action!=null)
		    {
			    action(reader, entity);
		    }
            //调用AcceptChange
		    entity.AcceptChange();
		    // The reader is not advanced here; callers own the Read loop.
		    return entity;
	    }
	        	
        /// <summary>
        /// Create a database record, and return the identity row according to the <see cref="ENewpatientpadcontrolData" /> entity class.
        /// </summary>
        /// <param name="entity"><see cref="ENewpatientpadcontrolData" />,object to create</param>
        /// <returns>Affected the number of rows</returns>
        public int Insert(ENewpatientpadcontrolData entity)
        {
            // Any exception from the data layer is rethrown as LogonException with the original as
            // inner exception, so callers see one exception type.
            try 
	        {	        
                #region SQL

                // All eight columns are written, including PADCONTROLRECORDID, so the caller must
                // set that key on the entity before calling.
                string sqlText = @" INSERT INTO E_NEWPATIENTPADCONTROL (COMPLETETIME,CURRENTINHOSMARK,INHOSID,INHOSTIMES,ISCOMPLETE,PADCONTROLRECORDID,PADNAMEID,STARTTIME) VALUES (@COMPLETETIME,@CURRENTINHOSMARK,@INHOSID,@INHOSTIMES,@ISCOMPLETE,@PADCONTROLRECORDID,@PADNAMEID,@STARTTIME)";

                #endregion

                #region Parameters

	            // Parameter names match the placeholders in the SQL text above one for one.
	            QueryParameterCollection queryParameterCollection = new QueryParameterCollection();
				queryParameterCollection.Add("@COMPLETETIME", entity.Completetime);
				queryParameterCollection.Add("@CURRENTINHOSMARK", entity.Currentinhosmark);
				queryParameterCollection.Add("@INHOSID", entity.Inhosid);
				queryParameterCollection.Add("@INHOSTIMES", entity.Inhostimes);
				queryParameterCollection.Add("@ISCOMPLETE", entity.Iscomplete);
				queryParameterCollection.Add("@PADCONTROLRECORDID", entity.Padcontrolrecordid);
				queryParameterCollection.Add("@PADNAMEID", entity.Padnameid);
				queryParameterCollection.Add("@STARTTIME", entity.Starttime);

                #endregion                

                // Returns the affected-row count reported by the data layer, 1 for one inserted
                // row.
                return data.ExecuteNonQuery(sqlText, queryParameterCollection);
            }
            catch (Exception ex)
            {
	            throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Update a database record, according to the<see cref="ENewpatientpadcontrolData" />entity class..
        /// </summary>
        /// <param name="entity"><see cref="ENewpatientpadcontrolData" />, object to update</param>
        /// <returns>Affected the number of rows</returns>
        public int Update(ENewpatientpadcontrolData entity)
        {
            // Same exception wrapping as Insert.
            try 
	        {	        
                #region SQL

                // Every non-key column is overwritten from the entity; PADCONTROLRECORDID only
                // selects the row, so an unknown key updates nothing and the method returns 0.
                string sqlText = @" UPDATE E_NEWPATIENTPADCONTROL SET COMPLETETIME=@COMPLETETIME,CURRENTINHOSMARK=@CURRENTINHOSMARK,INHOSID=@INHOSID,INHOSTIMES=@INHOSTIMES,ISCOMPLETE=@ISCOMPLETE,PADNAMEID=@PADNAMEID,STARTTIME=@STARTTIME WHERE PADCONTROLRECORDID=@PADCONTROLRECORDID";

                #endregion

                #region Parameters
	            QueryParameterCollection queryParameterCollection = new QueryParameterCollection();
				queryParameterCollection.Add("@COMPLETETIME", entity.Completetime);
				queryParameterCollection.Add("@CURRENTINHOSMARK", entity.Currentinhosmark);
				queryParameterCollection.Add("@INHOSID", entity.Inhosid);
				queryParameterCollection.Add("@INHOSTIMES", entity.Inhostimes);
				queryParameterCollection.Add("@ISCOMPLETE", entity.Iscomplete);
				queryParameterCollection.Add("@PADNAMEID", entity.Padnameid);
				queryParameterCollection.Add("@STARTTIME", entity.Starttime);
				// The key parameter is added last, in the same order its placeholder appears in
				// the SQL text.
				queryParameterCollection.Add("@PADCONTROLRECORDID", entity.Padcontrolrecordid);

                #endregion 
                
                // Affected-row count: 1 when the key matched, 0 when it did not.
                return data.ExecuteNonQuery(sqlText, queryParameterCollection);
            }
            catch (Exception ex)
            {
	            throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Delete a database record, according to the primary key.
        /// </summary>
        /// <param name="padcontrolrecordid">primary key of the record to delete</param>
        /// <returns>Affected the number of rows</returns>
        public int Delete(string padcontrolrecordid)
        {
            try 
	        {	        
                #region SQL                

                // Deletes by key only; returns 0 when no row has that PADCONTROLRECORDID.
                string sqlText = @" DELETE FROM E_NEWPATIENTPADCONTROL WHERE PADCONTROLRECORDID=@PADCONTROLRECORDID";

                #endregion

                #region Parameters                

	            QueryParameterCollection queryParameterCollection = new QueryParameterCollection();
				queryParameterCollection.Add("@PADCONTROLRECORDID", padcontrolrecordid);

                #endregion

                return data.ExecuteNonQuery(sqlText, queryParameterCollection);
            }
            catch (Exception ex)
            {
	            throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Unfiltered, unordered read of every row.
        /// </summary>
        public EntityList<ENewpatientpadcontrolData> GetAll()
        {
            return GetAll(null, null);
        }

        /// <summary>
        /// The single string is routed by the flag: true treats it as ORDER BY text, false as a
        /// replacement SELECT statement.
        /// </summary>
        public EntityList<ENewpatientpadcontrolData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return GetAll(context, null);
            }
            else
            {
                return GetAll(null, context);
            }
        }
        
        /// <summary>
        /// Reads rows with either the default eight-column SELECT or a caller-supplied statement,
        /// appending the ORDER BY fragment in both cases. The text is concatenated, not
        /// parameterized, so whatever is passed becomes part of the SQL.
        /// </summary>
        public EntityList<ENewpatientpadcontrolData> GetAll(string orderBy, string sqlText)
        {
            try 
	        {	        
		        EntityList<ENewpatientpadcontrolData> entityList=new EntityList<ENewpatientpadcontrolData>();
                // Example: orderBy "STARTTIME DESC" becomes " ORDER BY STARTTIME DESC"; null or
                // empty adds nothing.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A custom statement must still return the eight columns GetData reads by name.
                sqlText = string.IsNullOrEmpty(sqlText) ? 
                    @" SELECT COMPLETETIME,CURRENTINHOSMARK,INHOSID,INHOSTIMES,ISCOMPLETE,PADCONTROLRECORDID,PADNAMEID,STARTTIME FROM E_NEWPATIENTPADCONTROL" + orderBy : sqlText + orderBy;

                // The reader is disposed by the using block even when mapping throws.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
	                while (reader.Read())
	                {
		                ENewpatientpadcontrolData entity=GetData(reader);
		                entityList.Add(entity);
	                }
                }
	            // An empty list, not null, is returned when no rows match.
	            return entityList;
            }
            catch (Exception ex)
            {
	            throw new LogonException(ex.Message, ex);
            }
        }




        /// <summary>
        /// Filtered read with default ordering and the default SELECT.
        /// </summary>
        public EntityList<ENewpatientpadcontrolData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// Same flag routing as the matching GetAll overload, with the where clause always kept.
        /// </summary>
        public EntityList<ENewpatientpadcontrolData> Get(string whereClause, bool isOrderBy, string context)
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

        /// <summary>
        /// Builds SELECT + WHERE + ORDER BY by string concatenation; a custom sqlText gets the
        /// where clause appended straight after it, so it should end where a WHERE may follow.
        /// </summary>
        public EntityList<ENewpatientpadcontrolData> Get(string whereClause, string orderBy, string sqlText)
        {
            try 
	        {	        
		        EntityList<ENewpatientpadcontrolData> entityList=new EntityList<ENewpatientpadcontrolData>();
                // Example: whereClause "ISCOMPLETE = 0" becomes " WHERE ISCOMPLETE = 0"; null or
                // empty adds nothing.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // Example: Get("ISCOMPLETE = 0", "STARTTIME", null) runs the default SELECT
                // followed by " WHERE ISCOMPLETE = 0 ORDER BY STARTTIME".
                sqlText = string.IsNullOrEmpty(sqlText) ? 
                    @" SELECT COMPLETETIME,CURRENTINHOSMARK,INHOSID,INHOSTIMES,ISCOMPLETE,PADCONTROLRECORDID,PADNAMEID,STARTTIME FROM E_NEWPATIENTPADCONTROL" + whereClause + orderBy : sqlText + whereClause + orderBy;

                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
	                while (reader.Read())
	                {
		                ENewpatientpadcontrolData entity=GetData(reader);
		                entityList.Add(entity);
	                }
                }
	            return entityList;
            }
            catch (Exception ex)
            {
	            throw new LogonException(ex.Message, ex);
            }
        }
        


	    /// <summary>
        /// Returns a object according to the primary key.
        /// </summary>
        /// <param name="padcontrolrecordid">primary key</param>
        /// <returns>Object with data</returns>
        public ENewpatientpadcontrolData GetByPrimaryKey(string padcontrolrecordid)
        {
            // Uses the default key lookup statement.
            return GetByPrimaryKey(padcontrolrecordid, null);
        }


	    /// <summary>
        /// Returns a object according to the primary key.
        /// </summary>
        /// <param name="padcontrolrecordid">primary key</param>
        /// <param name="sqlText">SQL text</param>
        /// <returns>Object with data</returns>
        public ENewpatientpadcontrolData GetByPrimaryKey(string padcontrolrecordid, string sqlText)
        {
            // A custom sqlText replaces the default statement but is still bound with the
            // @PADCONTROLRECORDID parameter, so it should use that placeholder.
            try
            {
                // Stays null when no row matches, which is the value returned in that case.
                ENewpatientpadcontrolData entity = null;
                sqlText = string.IsNullOrEmpty(sqlText) ? @" 
                SELECT COMPLETETIME,CURRENTINHOSMARK,INHOSID,INHOSTIMES,ISCOMPLETE,PADCONTROLRECORDID,PADNAMEID,STARTTIME FROM E_NEWPATIENTPADCONTROL WHERE PADCONTROLRECORDID=@PADCONTROLRECORDID" : sqlText;

                QueryParameterCollection queryParameterCollection = new QueryParameterCollection();
                queryParameterCollection.Add("@PADCONTROLRECORDID", padcontrolrecordid);

                using (IDataReader reader = data.ExecuteReader(sqlText, queryParameterCollection))
                {
                    // If the statement returns several rows, each one replaces the last, so the
                    // final row wins.
                    while (reader.Read())
                    {
                        entity = GetData(reader);
                    }
                }
                return entity;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取所有的压疮列表
        /// </summary>
        /// <param name="chargeDoctorID">管床医生ID</param>
        /// <param name="officeID">科室ID</param>
        /// <param name="isAllOffice">是否获取全科数据</param>
        /// <returns></returns>
        public EntityList<ENewpatientpadcontrolData> GetPadControlRecord(string chargeDoctorID, string officeID, bool isAllOffice)
        {
            // Returns only open records (ISCOMPLETE = 0), joined with pad type and control type,
            // from both in-hospital and leave-hospital admissions.
            try
            {
                EntityList<ENewpatientpadcontrolData> entityList = new EntityList<ENewpatientpadcontrolData>();
                string sqlText = string.Empty;
                QueryParameterCollection param = new QueryParameterCollection();
                // The flag picks the filter: true filters by office and ignores chargeDoctorID;
                // false filters by charge doctor and ignores officeID.
                if (isAllOffice)
                {
                    // Two SELECTs joined with UNION ALL, one against H_INHOS_RECORD and one
                    // against H_LEAVEHOS_RECORD, each matched on INHOSID and CURRENTINHOSMARK;
                    // rows found in both record tables would appear twice.
                    sqlText = @" 
                    SELECT EN.*,EP.PADNAME,E_NEWPADCONTROLTYPE.PADCONTROLTIME  FROM E_NEWPATIENTPADCONTROL  EN,
                    E_PADTYPE  EP,H_INHOS_RECORD  H,E_NEWPADCONTROLTYPE  WHERE EN.PADNAMEID = EP.PADNAMEID AND EN.INHOSID = H.INHOSID AND EN.CURRENTINHOSMARK = H.CURRENTINHOSMARK 
                    AND EN.PADNAMEID = E_NEWPADCONTROLTYPE.PADNAMEID AND EN.ISCOMPLETE = 0  AND INHOSOFFICEID = @INHOSOFFICEID  UNION ALL  SELECT EN.*,EP.PADNAME,E_NEWPADCONTROLTYPE.PADCONTROLTIME
                    FROM E_NEWPATIENTPADCONTROL EN,E_PADTYPE  EP,H_LEAVEHOS_RECORD  H,E_NEWPADCONTROLTYPE  WHERE EN.PADNAMEID = EP.PADNAMEID
                    AND EN.INHOSID = H.INHOSID  AND EN.CURRENTINHOSMARK = H.CURRENTINHOSMARK  AND EN.PADNAMEID = E_NEWPADCONTROLTYPE.PADNAMEID AND EN.ISCOMPLETE = 0 
                    AND INHOSOFFICEID = @INHOSOFFICEID ";
                    // A single parameter serves both placeholders of the same name in the two
                    // branches.
                    param.Add("@INHOSOFFICEID", officeID);
                }
                else
                {
                    // Same shape as the office query, but the filter is on the record table's
                    // CHARGEDOCTORID.
                    sqlText = @" 
                    SELECT EN.*,EP.PADNAME,E_NEWPADCONTROLTYPE.PADCONTROLTIME  FROM E_NEWPATIENTPADCONTROL  EN,E_PADTYPE  EP,H_INHOS_RECORD  H,
                    E_NEWPADCONTROLTYPE  WHERE EN.PADNAMEID = EP.PADNAMEID AND EN.INHOSID = H.INHOSID AND EN.CURRENTINHOSMARK = H.CURRENTINHOSMARK  AND EN.PADNAMEID = E_NEWPADCONTROLTYPE.PADNAMEID
                    AND EN.ISCOMPLETE = 0 AND CHARGEDOCTORID = @CHARGEDOCTORID  UNION ALL  SELECT EN.*,EP.PADNAME,E_NEWPADCONTROLTYPE.PADCONTROLTIME
                    FROM  E_NEWPATIENTPADCONTROL EN,E_PADTYPE  EP,H_LEAVEHOS_RECORD  H,E_NEWPADCONTROLTYPE WHERE EN.PADNAMEID = EP.PADNAMEID  AND EN.INHOSID = H.INHOSID   AND EN.CURRENTINHOSMARK = H.CURRENTINHOSMARK
                    AND EN.PADNAMEID = E_NEWPADCONTROLTYPE.PADNAMEID AND EN.ISCOMPLETE = 0  AND CHARGEDOCTORID = @CHARGEDOCTORID ";
                    param.Add("@CHARGEDOCTORID", chargeDoctorID);
                }
                // EN.* supplies the eight columns GetData expects, plus PADNAME and PADCONTROLTIME
                // from the joins.
                using (IDataReader reader = data.ExecuteReader(sqlText, param))
                {
                    while (reader.Read())
                    {
                        // The callback copies the two joined columns that the standard mapping
                        // does not read.
                        var entity = GetData(reader, (sReader, sEntity) =>
                           {
                               sEntity.PadName = sReader["PADNAME"].ToString();
                               // PADCONTROLTIME is converted to int with no DBNull check, unlike
                               // the standard columns.
                               sEntity.PadControlTime = Convert.ToInt32(sReader["PADCONTROLTIME"]);
                           }
                        );
                        entityList.Add(entity);
                    }
                }
                // An empty list is returned when no open records match.
                return entityList;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 判断某病人是否记录该压疮
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="inHosTimes"></param>
        /// <param name="padNameID"></param>
        /// <returns></returns>
        public int GetIsControled(string inHosID, int inHosTimes, string padNameID)
        {
            // Counts rows for one patient, admission count and pad type; callers can treat a
            // result above 0 as already recorded.
            try
            {
                // Matches on INHOSTIMES, not CURRENTINHOSMARK, and ignores ISCOMPLETE, so
                // completed records are counted too.
                string sqlText = "SELECT COUNT(*) FROM E_NEWPATIENTPADCONTROL WHERE INHOSID = @INHOSID AND INHOSTIMES = @INHOSTIMES AND PADNAMEID = @PADNAMEID";

                QueryParameterCollection queryParameterCollection = new QueryParameterCollection();
                queryParameterCollection.Add("@INHOSID", inHosID);
                queryParameterCollection.Add("@INHOSTIMES", inHosTimes);
                queryParameterCollection.Add("@PADNAMEID", padNameID);
                object reslut = data.ExecuteScalar(sqlText, queryParameterCollection);
                // Convert.ToInt32 turns the scalar COUNT(*) value into an int; a count of 0 is
                // returned when nothing matches.
                return Convert.ToInt32(reslut);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns every column of every open row (ISCOMPLETE = 0) as an untyped DataSet, without
        /// joins.
        /// </summary>
        public DataSet GetIsControled()
        {
            try
            {
                DataSet result = new DataSet();
                string sqlText = "SELECT * FROM E_NEWPATIENTPADCONTROL WHERE ISCOMPLETE=0";
                // The data layer fills the DataSet passed in; its tables and column names come
                // from the query.
                data.ExecuteDataset(sqlText, result);
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Marks records complete: every row for the patient, admission count and pad type gets
        /// ISCOMPLETE = 1 and the given completion time, and the affected-row count is returned.
        /// </summary>
        public int Update(string inHosID, int inHosTimes, string padNameID, DateTime completeTime)
        {
            try
            {
                // No ISCOMPLETE filter, so rows already complete get their COMPLETETIME
                // overwritten as well.
                string sqlText = " UPDATE E_NEWPATIENTPADCONTROL SET ISCOMPLETE = 1,COMPLETETIME = @COMPLETETIME " +
                                 " WHERE INHOSID = @INHOSID AND INHOSTIMES = @INHOSTIMES AND PADNAMEID = @PADNAMEID ";

                QueryParameterCollection queryParameterCollection = new QueryParameterCollection();
                queryParameterCollection.Add("@COMPLETETIME", completeTime);
                queryParameterCollection.Add("@INHOSID", inHosID);
                queryParameterCollection.Add("@INHOSTIMES", inHosTimes);
                queryParameterCollection.Add("@PADNAMEID", padNameID);
                return data.ExecuteNonQuery(sqlText, queryParameterCollection);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Builds a report DataSet of pad-control records with doctor and patient names, optionally
        /// filtered by start time and office. The inhosstate string picks which admission tables
        /// are read; each branch of a UNION has its own placeholder names, ending in 1 for the
        /// in-hospital branch and 2 for the leave-hospital branch.
        /// </summary>
        public DataSet GetPadControl(DateTime startTime,DateTime endTime,bool isByTime,string officeID,string inhosstate)
        {
            // Created before the try so that the same instance is both filled and returned.
            DataSet result=new DataSet();
            try
            {
                string queryByTimeTextS = string.Empty;
                string queryByTimeTextE = string.Empty;
                string officeTextS = string.Empty;
                string officeTextE = string.Empty;
                string sqlText = string.Empty;
                QueryParameterCollection queryParameterCollection = new QueryParameterCollection();
                // The time window excludes its lower bound and includes its upper bound: with
                // start 1 March 00:00 and end 31 March 23:59, a record started at exactly 1 March
                // 00:00 is left out and one at 31 March 23:59 is kept.
                if (isByTime)
                {
                    queryByTimeTextS = " AND STARTTIME>@STARTTIME1 AND STARTTIME<=@ENDTIME1 ";
                    queryByTimeTextE = " AND STARTTIME>@STARTTIME2 AND STARTTIME<=@ENDTIME2 ";
                }
                // An empty or null officeID means no office filter, so all offices are included.
                if (!string.IsNullOrEmpty(officeID))
                {
                    officeTextS = " AND H.INHOSOFFICEID=@OFFICEID1 ";
                    officeTextE = " AND H.INHOSOFFICEID=@OFFICEID2 ";
                }
                // The switch compares against three literal strings; any other value matches no
                // case, leaves sqlText empty and passes it to ExecuteDataset as is.
                switch (inhosstate)
                {
                    // Reads both the in-hospital and leave-hospital branches, tagging each row
                    // with STATE 0 or 1 so callers can tell which table it came from.
                    case "全院":
                        {
                            // The union sits in a derived table T so that T_USERS and
                            // T_PATIENT_INFO are LEFT JOINed once; rows with no matching user or
                            // patient keep null USERNAME or PATIENTNAME.
                            sqlText = @" SELECT T.*,E.USERNAME,P.PATIENTNAME FROM  (  SELECT EN.PADCONTROLRECORDID,EN.INHOSID,EN.CURRENTINHOSMARK,EN.PADNAMEID,EP.PADNAME,EN.COMPLETETIME,EN.ISCOMPLETE, 0 as STATE,  E_NEWPADCONTROLTYPE.PADCONTROLTIME,H.CHARGEDOCTORID,H.DIAGNOSEID,H.INHOSOFFICEID ,H.INHOSTIMES,EN.STARTTIME  FROM E_NEWPATIENTPADCONTROL  EN,E_PADTYPE  EP,H_INHOS_RECORD H ,E_NEWPADCONTROLTYPE  WHERE EN.PADNAMEID = EP.PADNAMEID AND EN.INHOSID = H.INHOSID AND EN.CURRENTINHOSMARK = H.CURRENTINHOSMARK  AND EN.PADNAMEID = E_NEWPADCONTROLTYPE.PADNAMEID  " + queryByTimeTextS + officeTextS + " UNION ALL  SELECT EN.PADCONTROLRECORDID,EN.INHOSID,EN.CURRENTINHOSMARK,EN.PADNAMEID,EP.PADNAME, EN.COMPLETETIME,EN.ISCOMPLETE,1 as STATE,  E_NEWPADCONTROLTYPE.PADCONTROLTIME,H.CHARGEDOCTORID,H.DIAGNOSEID,H.INHOSOFFICEID ,H.INHOSTIMES,EN.STARTTIME  FROM E_NEWPATIENTPADCONTROL  EN,E_PADTYPE  EP,H_LEAVEHOS_RECORD  H,E_NEWPADCONTROLTYPE  WHERE EN.PADNAMEID = EP.PADNAMEID AND EN.INHOSID = H.INHOSID AND EN.CURRENTINHOSMARK = H.CURRENTINHOSMARK  AND EN.PADNAMEID = E_NEWPADCONTROLTYPE.PADNAMEID  " + queryByTimeTextE + officeTextE + " ) " +
                                            " T LEFT JOIN T_USERS E ON T.CHARGEDOCTORID=E.USERID LEFT JOIN T_PATIENT_INFO P ON T.DIAGNOSEID=P.DIAGNOSEID ";
                            // The collection is new, so Clear only guarantees that it starts empty
                            // before the conditional adds.
                            queryParameterCollection.Clear();
                            // Parameters are added only when their fragment was added to the SQL,
                            // and in the order the placeholders appear: time 1, office 1, time 2,
                            // office 2.
                            if (isByTime)
                            {
                                queryParameterCollection.Add("@STARTTIME1",startTime);
                                queryParameterCollection.Add("@ENDTIME1", endTime);
                            }
                            if (!string.IsNullOrEmpty(officeID))
                            {
                                queryParameterCollection.Add("@OFFICEID1", officeID);
                            }
                            if (isByTime)
                            {
                                queryParameterCollection.Add("@STARTTIME2", startTime);
                                queryParameterCollection.Add("@ENDTIME2", endTime);
                            }
                            if (!string.IsNullOrEmpty(officeID))
                            {
                                queryParameterCollection.Add("@OFFICEID2", officeID);
                            }
                            break;
                        }
                    // Only the in-hospital branch is used, so only the parameters ending in 1 are
                    // added.
                    case "在院":
                        {
                            // Every row here has STATE 0 because only H_INHOS_RECORD is joined.
                            sqlText = @" SELECT T.*,E.USERNAME,P.PATIENTNAME FROM  (  SELECT EN.PADCONTROLRECORDID,EN.INHOSID,EN.CURRENTINHOSMARK,EN.PADNAMEID,EP.PADNAME,EN.COMPLETETIME,EN.ISCOMPLETE, 0 as STATE,  E_NEWPADCONTROLTYPE.PADCONTROLTIME,H.CHARGEDOCTORID,H.DIAGNOSEID,H.INHOSOFFICEID ,H.INHOSTIMES,EN.STARTTIME  FROM E_NEWPATIENTPADCONTROL  EN,E_PADTYPE  EP,H_INHOS_RECORD H ,E_NEWPADCONTROLTYPE  WHERE EN.PADNAMEID = EP.PADNAMEID AND EN.INHOSID = H.INHOSID AND EN.CURRENTINHOSMARK = H.CURRENTINHOSMARK  AND EN.PADNAMEID = E_NEWPADCONTROLTYPE.PADNAMEID  " + queryByTimeTextS + officeTextS + " )  T LEFT JOIN T_USERS E ON T.CHARGEDOCTORID=E.USERID LEFT JOIN T_PATIENT_INFO P ON T.DIAGNOSEID=P.DIAGNOSEID ";
                            queryParameterCollection.Clear();
                            if (isByTime)
                            {
                                queryParameterCollection.Add("@STARTTIME1", startTime);
                                queryParameterCollection.Add("@ENDTIME1", endTime);
                            }
                            if (!string.IsNullOrEmpty(officeID))
                            {
                                queryParameterCollection.Add("@OFFICEID1", officeID);
                            }
                            break;
                        }
                    // Only the leave-hospital branch is used, so only the parameters ending in 2
                    // are added.
                    case "出院":
                        {
                            // Every row here has STATE 1 because only H_LEAVEHOS_RECORD is joined.
                            sqlText = @" SELECT T.*,E.USERNAME,P.PATIENTNAME FROM  (  SELECT EN.PADCONTROLRECORDID,EN.INHOSID,EN.CURRENTINHOSMARK,EN.PADNAMEID,EP.PADNAME,EN.COMPLETETIME,EN.ISCOMPLETE, 1 as STATE,  E_NEWPADCONTROLTYPE.PADCONTROLTIME,H.CHARGEDOCTORID,H.DIAGNOSEID,H.INHOSOFFICEID ,H.INHOSTIMES,EN.STARTTIME  FROM E_NEWPATIENTPADCONTROL  EN,E_PADTYPE  EP,H_LEAVEHOS_RECORD  H,E_NEWPADCONTROLTYPE  WHERE EN.PADNAMEID = EP.PADNAMEID AND EN.INHOSID = H.INHOSID AND EN.CURRENTINHOSMARK = H.CURRENTINHOSMARK  AND EN.PADNAMEID = E_NEWPADCONTROLTYPE.PADNAMEID  " + queryByTimeTextE + officeTextE + " ) "+
                                        " T LEFT JOIN T_USERS E ON T.CHARGEDOCTORID=E.USERID LEFT JOIN T_PATIENT_INFO P ON T.DIAGNOSEID=P.DIAGNOSEID ";
                            queryParameterCollection.Clear();
                            if (isByTime)
                            {
                                queryParameterCollection.Add("@STARTTIME2", startTime);
                                queryParameterCollection.Add("@ENDTIME2", endTime);
                            }
                            if (!string.IsNullOrEmpty(officeID))
                            {
                                queryParameterCollection.Add("@OFFICEID2", officeID);
                            }
                            break;
                        }
                }
                // One call runs whichever statement the switch built, with its matching parameter
                // set.
                data.ExecuteDataset(sqlText, queryParameterCollection, result);
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Lists pad types that have a control-type row; with the RIGHT JOIN, a control type with
        /// no matching E_PADTYPE row yields null PADNAMEID and PADNAME.
        /// </summary>
        public DataSet GetEpadType()
        {
            string sqlText = string.Empty;
            try
            {
                DataSet dsEPad = new DataSet();
                // DISTINCT collapses duplicate pad types, for example when one PADNAMEID has
                // several control-type rows.
                sqlText = " SELECT DISTINCT E.PADNAMEID, E.PADNAME FROM E_PADTYPE E RIGHT JOIN E_NEWPADCONTROLTYPE N ON E.PADNAMEID=N.PADNAMEID ";
                data.ExecuteDataset(sqlText, dsEPad);
                return dsEPad;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same filters and switch as GetPadControl, but returns one row per patient by grouping on
        /// patient ID, state, doctor, office and the two names.
        /// </summary>
        public DataSet GetControlPatientInfo(DateTime startTime, DateTime endTime, bool isByTime, string officeID, string inhosstate)
        {
            DataSet result = new DataSet();
            try
            {
                string queryByTimeTextS = string.Empty;
                string queryByTimeTextE = string.Empty;
                string officeTextS = string.Empty;
                string officeTextE = string.Empty;
                string sqlText = string.Empty;
                QueryParameterCollection queryParameterCollection = new QueryParameterCollection();
                // Same exclusive-start, inclusive-end window as in GetPadControl.
                if (isByTime)
                {
                    queryByTimeTextS = " AND STARTTIME>@STARTTIME1 AND STARTTIME<=@ENDTIME1 ";
                    queryByTimeTextE = " AND STARTTIME>@STARTTIME2 AND STARTTIME<=@ENDTIME2 ";
                }
                if (!string.IsNullOrEmpty(officeID))
                {
                    officeTextS = " AND H.INHOSOFFICEID=@OFFICEID1 ";
                    officeTextE = " AND H.INHOSOFFICEID=@OFFICEID2 ";
                }
                
                // Unmatched inhosstate values leave sqlText empty, as in GetPadControl.
                switch (inhosstate)
                {
                    case "全院":
                        {
                            // Both branches select 0 AS STATE, so a patient found in both tables
                            // collapses into one group instead of two.
                            sqlText = @" SELECT T.INHOSID,T.STATE,T.CHARGEDOCTORID,T.INHOSOFFICEID,E.USERNAME,P.PATIENTNAME FROM  (  SELECT EN.INHOSID, 0 AS STATE,  H.CHARGEDOCTORID,H.DIAGNOSEID,H.INHOSOFFICEID  FROM E_NEWPATIENTPADCONTROL  EN,E_PADTYPE  EP,H_INHOS_RECORD H ,E_NEWPADCONTROLTYPE  WHERE EN.PADNAMEID = EP.PADNAMEID AND EN.INHOSID = H.INHOSID AND EN.CURRENTINHOSMARK = H.CURRENTINHOSMARK  AND EN.PADNAMEID = E_NEWPADCONTROLTYPE.PADNAMEID  " + queryByTimeTextS + officeTextS + " UNION ALL  SELECT  EN.INHOSID, 0 AS STATE,  H.CHARGEDOCTORID,H.DIAGNOSEID,H.INHOSOFFICEID  FROM E_NEWPATIENTPADCONTROL  EN,E_PADTYPE  EP,H_LEAVEHOS_RECORD  H,E_NEWPADCONTROLTYPE  WHERE EN.PADNAMEID = EP.PADNAMEID AND EN.INHOSID = H.INHOSID AND EN.CURRENTINHOSMARK = H.CURRENTINHOSMARK  AND EN.PADNAMEID = E_NEWPADCONTROLTYPE.PADNAMEID " + queryByTimeTextE + officeTextE + " ) " +
                                            " T LEFT JOIN T_USERS E ON T.CHARGEDOCTORID=E.USERID LEFT JOIN T_PATIENT_INFO P ON T.DIAGNOSEID=P.DIAGNOSEID " +
                                            " GROUP BY T.INHOSID,T.STATE,T.CHARGEDOCTORID,T.INHOSOFFICEID,E.USERNAME,P.PATIENTNAME ";
                            queryParameterCollection.Clear(); 
                            if (isByTime)
                            {
                                queryParameterCollection.Add("@STARTTIME1", startTime);
                                queryParameterCollection.Add("@ENDTIME1", endTime);
                            }
                            if (!string.IsNullOrEmpty(officeID))
                            {
                                queryParameterCollection.Add("@OFFICEID1", officeID);
                            }
                            if (isByTime)
                            {
                                queryParameterCollection.Add("@STARTTIME2", startTime);
                                queryParameterCollection.Add("@ENDTIME2", endTime);
                            }
                            if (!string.IsNullOrEmpty(officeID))
                            {
                                queryParameterCollection.Add("@OFFICEID2", officeID);
                            }
                            break;
                        }
                    case "在院":
                        {
                            // In-hospital only; GROUP BY turns several pad records for one patient
                            // into one row.
                            sqlText = @" SELECT T.INHOSID,T.STATE,T.CHARGEDOCTORID,T.INHOSOFFICEID,E.USERNAME,P.PATIENTNAME FROM  (  SELECT EN.INHOSID, 0 AS STATE,  H.CHARGEDOCTORID,H.DIAGNOSEID,H.INHOSOFFICEID  FROM E_NEWPATIENTPADCONTROL  EN,E_PADTYPE  EP,H_INHOS_RECORD H ,E_NEWPADCONTROLTYPE  WHERE EN.PADNAMEID = EP.PADNAMEID AND EN.INHOSID = H.INHOSID AND EN.CURRENTINHOSMARK = H.CURRENTINHOSMARK  AND EN.PADNAMEID = E_NEWPADCONTROLTYPE.PADNAMEID " + queryByTimeTextS + officeTextS + " )  T LEFT JOIN T_USERS E ON T.CHARGEDOCTORID=E.USERID LEFT JOIN T_PATIENT_INFO P ON T.DIAGNOSEID=P.DIAGNOSEID " +
                                      " GROUP BY T.INHOSID,T.STATE,T.CHARGEDOCTORID,T.INHOSOFFICEID,E.USERNAME,P.PATIENTNAME ";
                            queryParameterCollection.Clear();
                            if (isByTime)
                            {
                                queryParameterCollection.Add("@STARTTIME1", startTime);
                                queryParameterCollection.Add("@ENDTIME1", endTime);
                            }
                            if (!string.IsNullOrEmpty(officeID))
                            {
                                queryParameterCollection.Add("@OFFICEID1", officeID);
                            }
                            break;
                        }
                    case "出院":
                        {
                            // Leave-hospital only, still selecting 0 AS STATE.
                            sqlText = @" SELECT T.INHOSID,T.STATE,T.CHARGEDOCTORID,T.INHOSOFFICEID,E.USERNAME,P.PATIENTNAME FROM  (  SELECT  EN.INHOSID, 0 AS STATE,  H.CHARGEDOCTORID,H.DIAGNOSEID,H.INHOSOFFICEID  FROM E_NEWPATIENTPADCONTROL  EN,E_PADTYPE  EP,H_LEAVEHOS_RECORD  H,E_NEWPADCONTROLTYPE  WHERE EN.PADNAMEID = EP.PADNAMEID AND EN.INHOSID = H.INHOSID AND EN.CURRENTINHOSMARK = H.CURRENTINHOSMARK  AND EN.PADNAMEID = E_NEWPADCONTROLTYPE.PADNAMEID " + queryByTimeTextE + officeTextE + " ) " +
                                        " T LEFT JOIN T_USERS E ON T.CHARGEDOCTORID=E.USERID LEFT JOIN T_PATIENT_INFO P ON T.DIAGNOSEID=P.DIAGNOSEID " +
                                        " GROUP BY T.INHOSID,T.STATE,T.CHARGEDOCTORID,T.INHOSOFFICEID,E.USERNAME,P.PATIENTNAME ";
                            queryParameterCollection.Clear();
                            if (isByTime)
                            {
                                queryParameterCollection.Add("@STARTTIME2", startTime);
                                queryParameterCollection.Add("@ENDTIME2", endTime);
                            }
                            if (!string.IsNullOrEmpty(officeID))
                            {
                                queryParameterCollection.Add("@OFFICEID2", officeID);
                            }
                            break;
                        }
                }
                // Runs the chosen statement and returns the DataSet created before the try.
                data.ExecuteDataset(sqlText, queryParameterCollection, result);
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns one row per charge doctor (ID and user name) who has pad-control records in
        /// either admission table, with the same optional time and office filters as GetPadControl.
        /// </summary>
        public DataSet GetControlDoctorInfo(DateTime startTime, DateTime endTime, bool isByTime, string OfficeID)
        {
            DataSet result = new DataSet();
            try
            {
                string queryByTimeTextS=string.Empty;
                string queryByTimeTextE = string.Empty;
                string officeTextS = string.Empty;
                string officeTextE = string.Empty;
                string sqlText = string.Empty;
                QueryParameterCollection queryParameterCollection = new QueryParameterCollection();
                if (isByTime)
                {
                    // Same exclusive-start, inclusive-end window, with one placeholder pair for
                    // each UNION branch.
                    queryByTimeTextS = " AND STARTTIME>@STARTTIME1 AND STARTTIME<=@ENDTIME1 ";
                    queryByTimeTextE = " AND STARTTIME>@STARTTIME2 AND STARTTIME<=@ENDTIME2 ";
                }
                if (!string.IsNullOrEmpty(OfficeID))
                {
                    officeTextS = " AND H.INHOSOFFICEID=@OFFICEID1 ";
                    officeTextE = " AND H.INHOSOFFICEID=@OFFICEID2 ";
                }
                // LENGTH(T.CHARGEDOCTORID) > 0 drops rows with an empty doctor ID, and a null ID
                // also fails the test; GROUP BY leaves one row per doctor and name pair.
                sqlText = @" SELECT  T.CHARGEDOCTORID,E.USERNAME FROM  (  SELECT EN.PADCONTROLRECORDID,EN.INHOSID,EN.CURRENTINHOSMARK,EN.PADNAMEID,EP.PADNAME, 0 as STATE,  E_NEWPADCONTROLTYPE.PADCONTROLTIME,H.CHARGEDOCTORID,H.DIAGNOSEID,H.INHOSOFFICEID ,H.INHOSTIMES,EN.STARTTIME  FROM E_NEWPATIENTPADCONTROL  EN,E_PADTYPE  EP,H_INHOS_RECORD H ,E_NEWPADCONTROLTYPE  WHERE EN.PADNAMEID = EP.PADNAMEID AND EN.INHOSID = H.INHOSID AND EN.CURRENTINHOSMARK = H.CURRENTINHOSMARK  AND EN.PADNAMEID = E_NEWPADCONTROLTYPE.PADNAMEID " + queryByTimeTextS + officeTextS + " UNION ALL  SELECT EN.PADCONTROLRECORDID,EN.INHOSID,EN.CURRENTINHOSMARK,EN.PADNAMEID,EP.PADNAME, 1 as STATE,  E_NEWPADCONTROLTYPE.PADCONTROLTIME,H.CHARGEDOCTORID,H.DIAGNOSEID,H.INHOSOFFICEID ,H.INHOSTIMES,EN.STARTTIME  FROM E_NEWPATIENTPADCONTROL  EN,E_PADTYPE  EP,H_LEAVEHOS_RECORD  H,E_NEWPADCONTROLTYPE  WHERE EN.PADNAMEID = EP.PADNAMEID AND EN.INHOSID = H.INHOSID AND EN.CURRENTINHOSMARK = H.CURRENTINHOSMARK  AND EN.PADNAMEID = E_NEWPADCONTROLTYPE.PADNAMEID " + queryByTimeTextE + officeTextE + " ) " +
                              " T LEFT JOIN T_USERS E ON T.CHARGEDOCTORID=E.USERID LEFT JOIN T_PATIENT_INFO P ON T.DIAGNOSEID=P.DIAGNOSEID "+
                              " WHERE LENGTH(T.CHARGEDOCTORID)>0 "+
                              " GROUP BY T.CHARGEDOCTORID,E.USERNAME";
                // Parameters follow placeholder order: time 1, office 1, time 2, office 2, each
                // present only with its fragment.
                queryParameterCollection.Clear();
                if (isByTime)
                {
                    queryParameterCollection.Add("@STARTTIME1", startTime);
                    queryParameterCollection.Add("@ENDTIME1", endTime);
                }
                if (!string.IsNullOrEmpty(OfficeID))
                {
                    queryParameterCollection.Add("@OFFICEID1", OfficeID);
                }
                if (isByTime)
                {
                    queryParameterCollection.Add("@STARTTIME2", startTime);
                    queryParameterCollection.Add("@ENDTIME2", endTime);
                }
                if (!string.IsNullOrEmpty(OfficeID))
                {
                    queryParameterCollection.Add("@OFFICEID2", OfficeID);
                }
                data.ExecuteDataset(sqlText, queryParameterCollection, result);
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns open pad-control records with patient name, admitting and current office names
        /// and doctor name, from both in-hospital and leave-hospital records, ordered by INHOSID.
        /// </summary>
        public DataSet GetTimeOutEpad(string officeID ,DateTime dtstart ,DateTime dtend)
        {
            #region Sql
            // Each UNION branch gets its own where fragment: sqlWhere for the in-hospital branch
            // and sqlWhere1, with placeholders ending in 1, for the leave-hospital branch.
            string sqlText = "";
            string sqlWhere = "";
            string sqlWhere1 = "";
            #endregion
            try
            {
                QueryParameterCollection param = new QueryParameterCollection();
                DataSet ds = new DataSet();

                // The office filter is on the current office ID, INHOSOFFICEID, not on
                // ENTERHOSOFFICEID.
                if (!string.IsNullOrEmpty(officeID))
                {
                    sqlWhere += " AND H.INHOSOFFICEID=@INHOSOFFICEID ";
                    sqlWhere1 += " AND H.INHOSOFFICEID=@INHOSOFFICEID1 ";
                }

                // A dtstart equal to 1900-01-01 switches the time filter off, and dtend is then
                // ignored; otherwise the window excludes dtstart and includes dtend.
                if (dtstart != Convert.ToDateTime("1900-01-01"))
                {
                    sqlWhere += " AND  EN.STARTTIME>@STARTTIME AND EN.STARTTIME<=@ENDTIME ";
                    sqlWhere1 += " AND EN.STARTTIME>@STARTTIME1 AND EN.STARTTIME<=@ENDTIME1 ";
                }

                // Each branch joins a derived table H built from one record table with LEFT JOINs
                // to patient info, T_OFFICE twice (admitting office and current office) and users,
                // so missing lookups give null names instead of dropping rows.
                sqlText = " SELECT * FROM" +
                          "  ( SELECT EN.*,EP.PADNAME,E_NEWPADCONTROLTYPE.PADCONTROLTIME,H.PATIENTNAME,H.ENTERHOSOFFICE,H.INHOSOFFICE,H.USERNAME "+
                          " FROM E_NEWPATIENTPADCONTROL  EN,E_PADTYPE  EP,  (SELECT TP.PATIENTNAME,HI.INHOSID,HI.CURRENTINHOSMARK,TF.OFFICE ENTERHOSOFFICE ,TI.OFFICE INHOSOFFICE,TU.USERNAME,HI.INHOSOFFICEID  FROM  H_INHOS_RECORD HI LEFT JOIN T_PATIENT_INFO TP ON HI.DIAGNOSEID=TP.DIAGNOSEID "+
                          " LEFT JOIN  T_OFFICE TF ON HI.ENTERHOSOFFICEID=TF.OFFICEID LEFT JOIN T_OFFICE TI ON HI.INHOSOFFICEID=TI.OFFICEID  LEFT JOIN T_USERS TU ON HI.CHARGEDOCTORID=TU.USERID)  H,E_NEWPADCONTROLTYPE  WHERE EN.PADNAMEID = EP.PADNAMEID AND EN.INHOSID = H.INHOSID " +
                          " AND EN.CURRENTINHOSMARK = H.CURRENTINHOSMARK  AND EN.PADNAMEID = E_NEWPADCONTROLTYPE.PADNAMEID AND EN.ISCOMPLETE = 0 "+ sqlWhere +" UNION ALL " +                        
                          " SELECT EN.*,EP.PADNAME,E_NEWPADCONTROLTYPE.PADCONTROLTIME,H.PATIENTNAME,H.ENTERHOSOFFICE,H.INHOSOFFICE,H.USERNAME " +
                          " FROM E_NEWPATIENTPADCONTROL  EN,E_PADTYPE  EP,  (SELECT TP.PATIENTNAME,HI.INHOSID,HI.CURRENTINHOSMARK ,TF.OFFICE ENTERHOSOFFICE ,TI.OFFICE INHOSOFFICE,TU.USERNAME,HI.INHOSOFFICEID  FROM  H_LEAVEHOS_RECORD HI LEFT JOIN T_PATIENT_INFO TP ON HI.DIAGNOSEID=TP.DIAGNOSEID "+
                          " LEFT JOIN  T_OFFICE TF ON HI.ENTERHOSOFFICEID=TF.OFFICEID LEFT JOIN T_OFFICE TI ON HI.INHOSOFFICEID=TI.OFFICEID  LEFT JOIN T_USERS TU ON HI.CHARGEDOCTORID=TU.USERID)  H,E_NEWPADCONTROLTYPE  WHERE EN.PADNAMEID = EP.PADNAMEID AND EN.INHOSID = H.INHOSID " +
                          " AND EN.CURRENTINHOSMARK = H.CURRENTINHOSMARK  AND EN.PADNAMEID = E_NEWPADCONTROLTYPE.PADNAMEID AND EN.ISCOMPLETE = 0 "+ sqlWhere1 +" ) T " +
                          " ORDER BY T.INHOSID ";

                // Parameters are added in placeholder order: office, then time for the first
                // branch, then the same for the second, each only when its fragment was added.
                if (!string.IsNullOrEmpty(officeID))
                {
                    param.Add("@INHOSOFFICEID", officeID);
                }
                // This uses the same 1900-01-01 test as the SQL fragment above, so the parameters
                // and placeholders stay in step.
                if (dtstart != Convert.ToDateTime("1900-01-01"))
                {
                    param.Add("@STARTTIME", dtstart);
                    param.Add("@ENDTIME", dtend);
                }

                if (!string.IsNullOrEmpty(officeID))
                {
                    param.Add("@INHOSOFFICEID1", officeID);
                }
                if (dtstart != Convert.ToDateTime("1900-01-01"))
                {
                    param.Add("@STARTTIME1", dtstart);
                    param.Add("@ENDTIME1", dtend);
                }

                // The data layer fills the DataSet created above.
                data.ExecuteDataset(sqlText, param, ds);
                return ds;

            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
        /// <summary>
        /// 通过控制类型删除未压疮数据
        /// </summary>
        /// <param name="inhosID"></param>
        /// <param name="inhostimes"></param>
        /// <param name="controlType"></param>
        /// <returns></returns>
        public int DeleteEpadControlByControlType(string inhosID, int inhostimes, string controlType)
        {
            // Deletes only open rows (ISCOMPLETE = 0) for the patient and admission count whose
            // pad type belongs to the given control type, and returns the number of rows deleted.
            try
            {
                // The subquery maps the control type to pad names through E_PADTYPE; completed
                // records of those types are kept.
                string sqlText = " DELETE FROM E_NEWPATIENTPADCONTROL WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES AND ISCOMPLETE=0 AND PADNAMEID  IN (SELECT PADNAMEID FROM E_PADTYPE WHERE PADCONTROLTYPE=@PADCONTROLTYPE) ";
                QueryParameterCollection queryParameterCollection = new QueryParameterCollection();
                queryParameterCollection.Add("@INHOSID", inhosID);
                queryParameterCollection.Add("@INHOSTIMES", inhostimes);
                queryParameterCollection.Add("@PADCONTROLTYPE", controlType);
                return data.ExecuteNonQuery(sqlText, queryParameterCollection);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 得到压疮时间
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="inHosTimes"></param>
        /// <param name="padNameID"></param>
        /// <returns></returns>
        public DataSet GetTimeOutPad(string inHosID, int inHosTimes, string padNameID)
        {
            try
            {
                // Open rows for one patient, admission count and pad type, each with its
                // PADCONTROLTIME; the LEFT JOIN keeps rows that have no control-type entry, with
                // PADCONTROLTIME null.
                string sqlText = "SELECT A.*,B.PADCONTROLTIME FROM E_NEWPATIENTPADCONTROL A LEFT JOIN E_NEWPADCONTROLTYPE B ON A.PADNAMEID=B.PADNAMEID "+
                                 " WHERE A.INHOSID = @INHOSID AND A.INHOSTIMES = @INHOSTIMES AND A.PADNAMEID = @PADNAMEID AND A.ISCOMPLETE=0";
                DataSet ds = new DataSet();
                QueryParameterCollection queryParameterCollection = new QueryParameterCollection();
                queryParameterCollection.Add("@INHOSID", inHosID);
                queryParameterCollection.Add("@INHOSTIMES", inHosTimes);
                queryParameterCollection.Add("@PADNAMEID", padNameID);
                data.ExecuteDataset(sqlText, queryParameterCollection, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }

}
