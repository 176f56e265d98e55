/*
 * Maps rows of the E_PATIENTPADRECORD table to and from EPatientpadrecordData entities through an
 * injected IDataAccess. Every method that returns entities passes each reader row through the
 * private GetData mapper. GetData copies the non-null columns, and the join queries use its
 * callback to add the lock and creator operator names. Insert, Update, Delete and the key lookup
 * work on one row keyed by PADRECORDNO. The workflow methods act on all records of one stay,
 * matched by INHOSID and INHOSTIMES, and move PADSTATE from '书写' to '提交' to '审签' through updates
 * guarded by the current state, while archiving stamps the stay's records whatever their state.
 */
namespace EntityDAO.His.EMRPAD
{
	using System;
	using System.Text;
	using System.Data;
	using Sylatro.ExceptionManagement;
	using Sylatro.Data;
	using EntityData.His.EMRPAD;
	using SystemFramework.NewCommon;

	/// <summary> 
	/// E_PATIENTPADRECORD DAO
	/// </summary>
	public class EPatientpadrecordDAO
	{
		/// <summary>
		/// Every query in the class runs through this instance. The class opens no connection or
		/// transaction of its own, so several calls are grouped only if the IDataAccess passed in
		/// groups them.
		/// </summary>
		private IDataAccess data;

		public EPatientpadrecordDAO(IDataAccess data)
		{
			// No null check is made here, so a null argument surfaces as a NullReferenceException
			// at the first query rather than at construction.
			this.data = data;
		}
				
		#region Get Func
		 
		/// <summary>
		/// Mapping with no extra columns. GetAll, Get and GetByPrimaryKey use this overload, so
		/// their result rows need only the table's own columns.
		/// </summary>
		private EPatientpadrecordData GetData(IDataReader reader)
		{
			return this.GetData(reader, null);
		}
		
		/// <summary>
		/// Every column name read below must be present in the reader's result. Any custom SQL text
		/// passed to GetAll, Get or GetByPrimaryKey therefore has to select all of these columns. A
		/// column holding DBNull is skipped, so its property keeps whatever value a new entity
		/// starts with.
		/// </summary>
		private EPatientpadrecordData GetData(IDataReader reader, Action<IDataReader, EPatientpadrecordData> action)
		{
			EPatientpadrecordData a = new EPatientpadrecordData();
			
			if (reader["APPLYNO"] != DBNull.Value)
			{
				a.Applyno = reader["APPLYNO"].ToString();
			}
			if (reader["CASEID"] != DBNull.Value)
			{
				a.Caseid = reader["CASEID"].ToString();
			}
			if (reader["CURRENTINHOSMARK"] != DBNull.Value)
			{
				// Integer columns go through Convert.ToInt32, so a stored value outside the int
				// range, or text that is not a number, throws here and stops the whole read.
				a.Currentinhosmark = Convert.ToInt32(reader["CURRENTINHOSMARK"]);
			}
			if (reader["DIRECTORAUDITINGDATE"] != DBNull.Value)
			{
				// Date columns go through Convert.ToDateTime. A provider that returns dates as
				// strings therefore depends on the current culture's parsing.
				a.Directorauditingdate = Convert.ToDateTime(reader["DIRECTORAUDITINGDATE"]);
			}
			if (reader["DIRECTORAUDITINGID"] != DBNull.Value)
			{
				a.Directorauditingid = reader["DIRECTORAUDITINGID"].ToString();
			}
			if (reader["ENDOPERATEDATE"] != DBNull.Value)
			{
				a.Endoperatedate = Convert.ToDateTime(reader["ENDOPERATEDATE"]);
			}
			if (reader["ENDOPERATORID"] != DBNull.Value)
			{
				a.Endoperatorid = reader["ENDOPERATORID"].ToString();
			}
			if (reader["ENDOPERATORCOMPUTERIP"] != DBNull.Value)
			{
				a.Endoperatorcomputerip = reader["ENDOPERATORCOMPUTERIP"].ToString();
			}
			if (reader["ENTERHOSDATE"] != DBNull.Value)
			{
				a.Enterhosdate = Convert.ToDateTime(reader["ENTERHOSDATE"]);
			}
			if (reader["FILENAME"] != DBNull.Value)
			{
				a.Filename = reader["FILENAME"].ToString();
			}
			if (reader["FILEPATH"] != DBNull.Value)
			{
				a.Filepath = reader["FILEPATH"].ToString();
			}
			if (reader["INHOSID"] != DBNull.Value)
			{
				a.Inhosid = reader["INHOSID"].ToString();
			}
			if (reader["INHOSTIMES"] != DBNull.Value)
			{
				a.Inhostimes = Convert.ToInt32(reader["INHOSTIMES"]);
			}
			if (reader["ISLOCK"] != DBNull.Value)
			{
				a.Islock = Convert.ToInt32(reader["ISLOCK"]);
			}
			if (reader["ISOUTHOS"] != DBNull.Value)
			{
				a.Isouthos = Convert.ToInt32(reader["ISOUTHOS"]);
			}
			if (reader["ISPIGEONHOLE"] != DBNull.Value)
			{
				a.Ispigeonhole = Convert.ToInt32(reader["ISPIGEONHOLE"]);
			}
			if (reader["LOCKDATE"] != DBNull.Value)
			{
				a.Lockdate = Convert.ToDateTime(reader["LOCKDATE"]);
			}
			if (reader["LOCKDOCTORID"] != DBNull.Value)
			{
				a.Lockdoctorid = reader["LOCKDOCTORID"].ToString();
			}
			if (reader["OUTHOSDATE"] != DBNull.Value)
			{
				a.Outhosdate = Convert.ToDateTime(reader["OUTHOSDATE"]);
			}
			if (reader["PADNAME"] != DBNull.Value)
			{
				a.Padname = reader["PADNAME"].ToString();
			}
			if (reader["PADNAMEID"] != DBNull.Value)
			{
				a.Padnameid = reader["PADNAMEID"].ToString();
			}
			if (reader["PADRECORDNO"] != DBNull.Value)
			{
				a.Padrecordno = reader["PADRECORDNO"].ToString();
			}
			if (reader["PADSTATE"] != DBNull.Value)
			{
				a.Padstate = reader["PADSTATE"].ToString();
			}
			if (reader["PADTYPE"] != DBNull.Value)
			{
				a.Padtype = reader["PADTYPE"].ToString();
			}
			if (reader["PIGEONHOLEDATE"] != DBNull.Value)
			{
				a.Pigeonholedate = Convert.ToDateTime(reader["PIGEONHOLEDATE"]);
			}
			if (reader["PIGEONHOLEOPERATORID"] != DBNull.Value)
			{
				a.Pigeonholeoperatorid = reader["PIGEONHOLEOPERATORID"].ToString();
			}
			if (reader["REGISTERDATE"] != DBNull.Value)
			{
				a.Registerdate = Convert.ToDateTime(reader["REGISTERDATE"]);
			}
			if (reader["REGISTERDOCTORID"] != DBNull.Value)
			{
				a.Registerdoctorid = reader["REGISTERDOCTORID"].ToString();
			}
			if (reader["REMARK"] != DBNull.Value)
			{
				a.Remark = reader["REMARK"].ToString();
			}
			if (reader["SUPERIORAUDITINGDATE"] != DBNull.Value)
			{
				a.Superiorauditingdate = Convert.ToDateTime(reader["SUPERIORAUDITINGDATE"]);
			}
			if (reader["SUPERIORAUDITINGID"] != DBNull.Value)
			{
				a.Superiorauditingid = reader["SUPERIORAUDITINGID"].ToString();
			}
			if (reader["SUBMITDATE"] != DBNull.Value)
			{
				a.Submitdate = Convert.ToDateTime(reader["SUBMITDATE"]);
			}
			// The callback runs after all standard columns are copied, so it can add fields such
			// as operator names or overwrite ones already set.
			if (action != null)
			{
				action(reader, a);
			}

			// Called last, so the values assigned by the callback are already on the entity when
			// AcceptChange runs.
			a.AcceptChange();
			return a;
		}
		#endregion

		#region CUD Func

		/// <summary>
		/// Every column is bound from the entity, PADRECORDNO included, so the caller must supply
		/// the key. The result of ExecuteNonQuery is passed straight back.
		/// </summary>
		public int Insert(EPatientpadrecordData entity)
		{
			try
			{
				const string sql =
					"INSERT INTO E_PATIENTPADRECORD (APPLYNO,CASEID,CURRENTINHOSMARK,DIRECTORAUDITINGDATE,DIRECTORAUDITINGID,ENDOPERATEDATE,ENDOPERATORID,ENDOPERATORCOMPUTERIP,ENTERHOSDATE,FILENAME,FILEPATH,INHOSID,INHOSTIMES,ISLOCK,ISOUTHOS,ISPIGEONHOLE,LOCKDATE,LOCKDOCTORID,OUTHOSDATE,PADNAME,PADNAMEID,PADRECORDNO,PADSTATE,PADTYPE,PIGEONHOLEDATE,PIGEONHOLEOPERATORID,REGISTERDATE,REGISTERDOCTORID,REMARK,SUPERIORAUDITINGDATE,SUPERIORAUDITINGID,SUBMITDATE) VALUES (@APPLYNO,@CASEID,@CURRENTINHOSMARK,@DIRECTORAUDITINGDATE,@DIRECTORAUDITINGID,@ENDOPERATEDATE,@ENDOPERATORID,@ENDOPERATORCOMPUTERIP,@ENTERHOSDATE,@FILENAME,@FILEPATH,@INHOSID,@INHOSTIMES,@ISLOCK,@ISOUTHOS,@ISPIGEONHOLE,@LOCKDATE,@LOCKDOCTORID,@OUTHOSDATE,@PADNAME,@PADNAMEID,@PADRECORDNO,@PADSTATE,@PADTYPE,@PIGEONHOLEDATE,@PIGEONHOLEOPERATORID,@REGISTERDATE,@REGISTERDOCTORID,@REMARK,@SUPERIORAUDITINGDATE,@SUPERIORAUDITINGID,@SUBMITDATE)";

				QueryParameterCollection parms = new QueryParameterCollection();
				parms.Add("@APPLYNO", entity.Applyno);
				parms.Add("@CASEID", entity.Caseid);
				parms.Add("@CURRENTINHOSMARK", entity.Currentinhosmark);
				parms.Add("@DIRECTORAUDITINGDATE", entity.Directorauditingdate);
				parms.Add("@DIRECTORAUDITINGID", entity.Directorauditingid);
				parms.Add("@ENDOPERATEDATE", entity.Endoperatedate);
				parms.Add("@ENDOPERATORID", entity.Endoperatorid);
				parms.Add("@ENDOPERATORCOMPUTERIP", entity.Endoperatorcomputerip);
				parms.Add("@ENTERHOSDATE", entity.Enterhosdate);
				parms.Add("@FILENAME", entity.Filename);
				parms.Add("@FILEPATH", entity.Filepath);
				parms.Add("@INHOSID", entity.Inhosid);
				parms.Add("@INHOSTIMES", entity.Inhostimes);
				parms.Add("@ISLOCK", entity.Islock);
				parms.Add("@ISOUTHOS", entity.Isouthos);
				parms.Add("@ISPIGEONHOLE", entity.Ispigeonhole);
				parms.Add("@LOCKDATE", entity.Lockdate);
				parms.Add("@LOCKDOCTORID", entity.Lockdoctorid);
				parms.Add("@OUTHOSDATE", entity.Outhosdate);
				parms.Add("@PADNAME", entity.Padname);
				parms.Add("@PADNAMEID", entity.Padnameid);
				parms.Add("@PADRECORDNO", entity.Padrecordno);
				parms.Add("@PADSTATE", entity.Padstate);
				parms.Add("@PADTYPE", entity.Padtype);
				parms.Add("@PIGEONHOLEDATE", entity.Pigeonholedate);
				parms.Add("@PIGEONHOLEOPERATORID", entity.Pigeonholeoperatorid);
				parms.Add("@REGISTERDATE", entity.Registerdate);
				parms.Add("@REGISTERDOCTORID", entity.Registerdoctorid);
				parms.Add("@REMARK", entity.Remark);
				parms.Add("@SUPERIORAUDITINGDATE", entity.Superiorauditingdate);
				parms.Add("@SUPERIORAUDITINGID", entity.Superiorauditingid);
				parms.Add("@SUBMITDATE", entity.Submitdate);
				return this.data.ExecuteNonQuery(sql, parms);
			}
			catch (Exception ex)
			{
				// Any failure, such as a duplicate key or a bad value, reaches the caller as a
				// LogonException that carries the original message and keeps the original as its
				// inner exception.
				throw new LogonException(ex.Message, ex);
			}
		 }

		/// <summary>
		/// PADRECORDNO appears only in the WHERE clause, so Update cannot change a record's key.
		/// Every other column is written from the entity as it stands, so a partly filled entity
		/// replaces stored values as well. If no row has the key, nothing is changed.
		/// </summary>
		public int Update(EPatientpadrecordData entity)
		{
			try
			{
				const string sql =
					"UPDATE E_PATIENTPADRECORD SET APPLYNO=@APPLYNO,CASEID=@CASEID,CURRENTINHOSMARK=@CURRENTINHOSMARK,DIRECTORAUDITINGDATE=@DIRECTORAUDITINGDATE,DIRECTORAUDITINGID=@DIRECTORAUDITINGID,ENDOPERATEDATE=@ENDOPERATEDATE,ENDOPERATORID=@ENDOPERATORID,ENDOPERATORCOMPUTERIP=@ENDOPERATORCOMPUTERIP,ENTERHOSDATE=@ENTERHOSDATE,FILENAME=@FILENAME,FILEPATH=@FILEPATH,INHOSID=@INHOSID,INHOSTIMES=@INHOSTIMES,ISLOCK=@ISLOCK,ISOUTHOS=@ISOUTHOS,ISPIGEONHOLE=@ISPIGEONHOLE,LOCKDATE=@LOCKDATE,LOCKDOCTORID=@LOCKDOCTORID,OUTHOSDATE=@OUTHOSDATE,PADNAME=@PADNAME,PADNAMEID=@PADNAMEID,PADSTATE=@PADSTATE,PADTYPE=@PADTYPE,PIGEONHOLEDATE=@PIGEONHOLEDATE,PIGEONHOLEOPERATORID=@PIGEONHOLEOPERATORID,REGISTERDATE=@REGISTERDATE,REGISTERDOCTORID=@REGISTERDOCTORID,REMARK=@REMARK,SUPERIORAUDITINGDATE=@SUPERIORAUDITINGDATE,SUPERIORAUDITINGID=@SUPERIORAUDITINGID,SUBMITDATE=@SUBMITDATE WHERE PADRECORDNO=@PADRECORDNO";

				QueryParameterCollection parms = new QueryParameterCollection();
				parms.Add("@APPLYNO", entity.Applyno);
				parms.Add("@CASEID", entity.Caseid);
				parms.Add("@CURRENTINHOSMARK", entity.Currentinhosmark);
				parms.Add("@DIRECTORAUDITINGDATE", entity.Directorauditingdate);
				parms.Add("@DIRECTORAUDITINGID", entity.Directorauditingid);
				parms.Add("@ENDOPERATEDATE", entity.Endoperatedate);
				parms.Add("@ENDOPERATORID", entity.Endoperatorid);
				parms.Add("@ENDOPERATORCOMPUTERIP", entity.Endoperatorcomputerip);
				parms.Add("@ENTERHOSDATE", entity.Enterhosdate);
				parms.Add("@FILENAME", entity.Filename);
				parms.Add("@FILEPATH", entity.Filepath);
				parms.Add("@INHOSID", entity.Inhosid);
				parms.Add("@INHOSTIMES", entity.Inhostimes);
				parms.Add("@ISLOCK", entity.Islock);
				parms.Add("@ISOUTHOS", entity.Isouthos);
				parms.Add("@ISPIGEONHOLE", entity.Ispigeonhole);
				parms.Add("@LOCKDATE", entity.Lockdate);
				parms.Add("@LOCKDOCTORID", entity.Lockdoctorid);
				parms.Add("@OUTHOSDATE", entity.Outhosdate);
				parms.Add("@PADNAME", entity.Padname);
				parms.Add("@PADNAMEID", entity.Padnameid);
				parms.Add("@PADSTATE", entity.Padstate);
				parms.Add("@PADTYPE", entity.Padtype);
				parms.Add("@PIGEONHOLEDATE", entity.Pigeonholedate);
				parms.Add("@PIGEONHOLEOPERATORID", entity.Pigeonholeoperatorid);
				parms.Add("@REGISTERDATE", entity.Registerdate);
				parms.Add("@REGISTERDOCTORID", entity.Registerdoctorid);
				parms.Add("@REMARK", entity.Remark);
				parms.Add("@SUPERIORAUDITINGDATE", entity.Superiorauditingdate);
				parms.Add("@SUPERIORAUDITINGID", entity.Superiorauditingid);
				// @PADRECORDNO sits among the SET values here, but the statement uses it only to
				// find the row.
				parms.Add("@PADRECORDNO", entity.Padrecordno);
				parms.Add("@SUBMITDATE", entity.Submitdate);
				return this.data.ExecuteNonQuery(sql, parms);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public int Delete(string padrecordno)
		{
			try
			{
				// The key is the only filter, so at most the rows carrying this PADRECORDNO are
				// removed.
				const string sql = "DELETE FROM E_PATIENTPADRECORD WHERE PADRECORDNO=@PADRECORDNO";

				QueryParameterCollection parms = new QueryParameterCollection();
				parms.Add("@PADRECORDNO", padrecordno);
				return this.data.ExecuteNonQuery(sql, parms);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		#endregion

		#region Select Func

        public EntityList<EPatientpadrecordData> GetAll()
		{
			// Passing both values as null gives the default SELECT over the whole table with no
			// ordering.
			return this.GetAll(null, null);
		}
		
		/// <summary>
		/// isOrderBy decides how context is read. When it is true, context is an ORDER BY
		/// expression added to the default SELECT. When it is false, context is a complete SQL text
		/// with no ordering. For example, GetAll(true, "REGISTERDATE DESC") runs the default column
		/// list FROM E_PATIENTPADRECORD ORDER BY REGISTERDATE DESC.
		/// </summary>
		public EntityList<EPatientpadrecordData> GetAll(bool isOrderBy, string context)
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

        public EntityList<EPatientpadrecordData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<EPatientpadrecordData> c = new EntityList<EPatientpadrecordData>();
                // The caller passes only the sort expression. The ORDER BY keyword is added here,
                // and only when the expression is not empty.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A custom sqlText replaces the default SELECT completely and gets only the ORDER
                // BY suffix. It must still return every column GetData reads.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT APPLYNO,CASEID,CURRENTINHOSMARK,DIRECTORAUDITINGDATE,DIRECTORAUDITINGID,ENDOPERATEDATE,ENDOPERATORID,ENDOPERATORCOMPUTERIP,ENTERHOSDATE,FILENAME,FILEPATH,INHOSID,INHOSTIMES,ISLOCK,ISOUTHOS,ISPIGEONHOLE,LOCKDATE,LOCKDOCTORID,OUTHOSDATE,PADNAME,PADNAMEID,PADRECORDNO,PADSTATE,PADTYPE,PIGEONHOLEDATE,PIGEONHOLEOPERATORID,REGISTERDATE,REGISTERDOCTORID,REMARK,SUPERIORAUDITINGDATE,SUPERIORAUDITINGID,SUBMITDATE FROM E_PATIENTPADRECORD" + orderBy : sqlText + orderBy;

                // No parameter collection is passed, so the SQL text must be complete, with all
                // values written into it.
                using (IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    // A query that matches nothing returns an empty list, not null.
                    while (reader.Read())
                    {
                        EPatientpadrecordData a = this.GetData(reader);
                        c.Add(a);
                    }
                }
                return c;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
		public EntityList<EPatientpadrecordData> Get(string whereClause)
		{
			// Passing null for both the ordering and the SQL text gives the default column list
			// filtered only by whereClause.
			return this.Get(whereClause, null, null);
		}
		
        /// <summary>
        /// Uses the same switch as the GetAll overload: a true isOrderBy makes context the sort
        /// expression, and false makes it the base SQL text.
        /// </summary>
        public EntityList<EPatientpadrecordData> Get(string whereClause, bool isOrderBy, string context)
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

        public EntityList<EPatientpadrecordData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<EPatientpadrecordData> c = new EntityList<EPatientpadrecordData>();

                // whereClause is given without the WHERE keyword. For example, "PADSTATE='提交'"
                // becomes " WHERE PADSTATE='提交'". A null or empty value adds no filter and returns
                // all rows.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // With a custom sqlText, the WHERE and ORDER BY pieces are added after it. The
                // custom text must therefore be one that a WHERE clause can follow, which means it
                // has no WHERE of its own.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT APPLYNO,CASEID,CURRENTINHOSMARK,DIRECTORAUDITINGDATE,DIRECTORAUDITINGID,ENDOPERATEDATE,ENDOPERATORID,ENDOPERATORCOMPUTERIP,ENTERHOSDATE,FILENAME,FILEPATH,INHOSID,INHOSTIMES,ISLOCK,ISOUTHOS,ISPIGEONHOLE,LOCKDATE,LOCKDOCTORID,OUTHOSDATE,PADNAME,PADNAMEID,PADRECORDNO,PADSTATE,PADTYPE,PIGEONHOLEDATE,PIGEONHOLEOPERATORID,REGISTERDATE,REGISTERDOCTORID,REMARK,SUPERIORAUDITINGDATE,SUPERIORAUDITINGID,SUBMITDATE FROM E_PATIENTPADRECORD" + whereClause + orderBy : sqlText + whereClause + orderBy;
                // No parameters are bound, so any value in whereClause has to be written into the
                // text itself.
                using (IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EPatientpadrecordData a = this.GetData(reader);
                        c.Add(a);
                    }
                }
                return c;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		public EPatientpadrecordData GetByPrimaryKey(string padrecordno)
		{
			// Passing null for sqlText selects the built-in query keyed on @PADRECORDNO.
			return this.GetByPrimaryKey(padrecordno, null);
		}
		
        public EPatientpadrecordData GetByPrimaryKey(string padrecordno, string sqlText)
        {
            try
            {
                EPatientpadrecordData a = null;

                // A custom sqlText replaces the whole query, but @PADRECORDNO is still bound
                // below. The replacement text must use that parameter or accept it unused.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT APPLYNO,CASEID,CURRENTINHOSMARK,DIRECTORAUDITINGDATE,DIRECTORAUDITINGID,ENDOPERATEDATE,ENDOPERATORID,ENDOPERATORCOMPUTERIP,ENTERHOSDATE,FILENAME,FILEPATH,INHOSID,INHOSTIMES,ISLOCK,ISOUTHOS,ISPIGEONHOLE,LOCKDATE,LOCKDOCTORID,OUTHOSDATE,PADNAME,PADNAMEID,PADRECORDNO,PADSTATE,PADTYPE,PIGEONHOLEDATE,PIGEONHOLEOPERATORID,REGISTERDATE,REGISTERDOCTORID,REMARK,SUPERIORAUDITINGDATE,SUPERIORAUDITINGID,SUBMITDATE FROM E_PATIENTPADRECORD WHERE PADRECORDNO=@PADRECORDNO" : sqlText;
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@PADRECORDNO", padrecordno);
                using (IDataReader reader = this.data.ExecuteReader(sqlText, parms))
                {
                    // Each row overwrites a, so if several rows come back the last one wins. If no
                    // row comes back, the method returns null.
                    while (reader.Read())
                    {
                        a = this.GetData(reader);
                    }
                }
                return a;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		#endregion

		#region GetExtendInfo
		 
		/// <summary>
		/// 根据患者标识和次数查找病案信息
		/// </summary>
		/// <param name="inhosid"></param>
		/// <param name="inhostimes"></param>
		/// <returns></returns>
		public EntityList<EPatientpadrecordData> GetPatientPadRecordByInhosidAndInhostimes(string inhosid,int inhostimes)
		{
			try
			{
				EntityList<EPatientpadrecordData> entityList = new  EntityList<EPatientpadrecordData> ();
                // E_PATIENTPADRECORD.* supplies the columns GetData needs. Two aliases of
                // T_OPERATOR add the lock operator's name as LOCKNAME and the registering
                // operator's name as CREATENAME.
                StringBuilder sql = new StringBuilder(@"SELECT E_PATIENTPADRECORD.*,A.OPERATORNAME AS LOCKNAME,B.OPERATORNAME AS CREATENAME FROM E_PATIENTPADRECORD ");
                // The inner join to E_PADTYPE drops records whose PADNAMEID has no type row. It
                // also provides PADNAMEORDER, which sets the order of the result.
                sql.Append(@"INNER JOIN E_PADTYPE ON E_PATIENTPADRECORD.PADNAMEID=E_PADTYPE.PADNAMEID ");
                // Because this join is inner, a record whose REGISTERDOCTORID has no matching
                // operator row is left out of the result.
                sql.Append(@"INNER JOIN T_OPERATOR B ON B.OPERATORID=E_PATIENTPADRECORD.REGISTERDOCTORID ");
                // The lock operator join is a left join, so records without a lock doctor are
                // kept. Their LOCKNAME comes back null, and Lockoperatorname is then not set.
                sql.Append(@"LEFT JOIN T_OPERATOR A ON A.OPERATORID=E_PATIENTPADRECORD.LOCKDOCTORID WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES ORDER BY E_PADTYPE.PADNAMEORDER");

				QueryParameterCollection parms = new QueryParameterCollection();
				parms.Add("@INHOSID",inhosid);
				parms.Add("@INHOSTIMES",inhostimes);
                using (IDataReader dataReader = this.data.ExecuteReader(sql.ToString(), parms))
				{
					while (dataReader.Read())
					{
						// The callback reads the two alias columns. Only these join queries return
						// them, which is why GetData takes the callback instead of reading them
						// itself.
						EPatientpadrecordData a=this.GetData(dataReader, 
						delegate (IDataReader iDataReader, EPatientpadrecordData ePatientpadrecordData)
						{  
							if (iDataReader["LOCKNAME"] != DBNull.Value)
							{
								ePatientpadrecordData.Lockoperatorname = iDataReader["LOCKNAME"].ToString ();
							}
							if (iDataReader["CREATENAME"] != DBNull.Value)
							{
                                ePatientpadrecordData.Createoperatorname = iDataReader["CREATENAME"].ToString();
                            }
						});

						entityList.Add (a);

					}
				}
				// A stay with no matching records returns an empty list.
				return entityList;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}



		/// <summary>
		/// 根据患者标识，次数,和病历类型查找
		/// </summary>
		/// <param name="inhosid"></param>
		/// <param name="inhostimes"></param>
		/// <param name="padnameid"></param>
		/// <returns></returns>
		public EntityList<EPatientpadrecordData> GetPatientPadRecordByInhosidInhostimesAndPadnameid(string inhosid,int inhostimes,string padnameid)
		{
			try
			{
				EntityList<EPatientpadrecordData> entityList = new  EntityList<EPatientpadrecordData> ();
                // This query has no join to E_PADTYPE, unlike the method above. A record is
                // therefore not dropped for a missing type row, and with no ORDER BY the rows come
                // in whatever order the database returns them.
                StringBuilder sql = new StringBuilder(@"SELECT E_PATIENTPADRECORD.*,A.OPERATORNAME AS LOCKNAME,B.OPERATORNAME AS CREATENAME FROM E_PATIENTPADRECORD ");
                sql.Append(@"INNER JOIN T_OPERATOR B ON B.OPERATORID=E_PATIENTPADRECORD.REGISTERDOCTORID ");
                // The registering-operator join is still inner here, so records whose
                // REGISTERDOCTORID has no operator row are still dropped.
                sql.Append(@"LEFT JOIN T_OPERATOR A ON A.OPERATORID=E_PATIENTPADRECORD.LOCKDOCTORID WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES AND PADNAMEID=@PADNAMEID");

				QueryParameterCollection parms = new QueryParameterCollection();
				parms.Add("@INHOSID",inhosid);
				parms.Add("@INHOSTIMES",inhostimes);
				parms.Add("@PADNAMEID",padnameid);
                using (IDataReader dataReader = this.data.ExecuteReader(sql.ToString(), parms))
				{
					while (dataReader.Read())
					{
						EPatientpadrecordData a=this.GetData(dataReader, 
						delegate (IDataReader iDataReader, EPatientpadrecordData ePatientpadrecordData)
						{ 
							if (iDataReader["LOCKNAME"] != DBNull.Value)
							{
								ePatientpadrecordData.Lockoperatorname = iDataReader["LOCKNAME"].ToString ();
							}
							if (iDataReader["CREATENAME"] != DBNull.Value)
							{
                                ePatientpadrecordData.Createoperatorname = iDataReader["CREATENAME"].ToString();
							}
						});
						entityList.Add (a);
					}
				}
				return entityList;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		#endregion

		#region 判断病案是否存在
		/// <summary>
		/// 判断病案是否存在
		/// </summary>
		/// <param name="inhosid"></param>
		/// <param name="inhostimes"></param>
		/// <returns></returns>
		public bool HasPadNotSubmit(string inhosid,int inhostimes)
		{
			// Matches only rows whose PADSTATE is exactly '书写'. Records in any other state do not
			// count.
			string sql = "SELECT PADRECORDNO FROM E_PATIENTPADRECORD WHERE PADSTATE='书写' AND INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES";
			QueryParameterCollection parms = new QueryParameterCollection();
			parms.Add("@INHOSID",inhosid);
			parms.Add("@INHOSTIMES",inhostimes);
			using (IDataReader reader = this.data.ExecuteReader(sql, parms))
			{
				// Reading one row is enough. The result is true when at least one record of the
				// stay is still in '书写'. This method and the four state-changing methods after it
				// have no try block, so their exceptions reach the caller unwrapped, not as
				// LogonException.
				return reader.Read();
			}
		}

		#endregion
		#region 提交病案
		/// <summary>
		/// 提交病案
		/// </summary>
		/// <param name="inhosid"></param>
		/// <param name="inhostimes"></param>
		public void SubmitPadByInhosidAndInhostimes(string inhosid,int inhostimes)
		{
			// Only '书写' rows move to '提交', and rows in other states are untouched, so a second
			// call changes nothing more. The count of affected rows is discarded.
			string sql = "UPDATE E_PATIENTPADRECORD SET PADSTATE='提交' WHERE PADSTATE='书写' AND INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES";
			QueryParameterCollection parms = new QueryParameterCollection();
			parms.Add("@INHOSID",inhosid);
			parms.Add("@INHOSTIMES",inhostimes);
			this.data.ExecuteNonQuery(sql,parms);
		}
		#endregion
		#region 审签病案
		/// <summary>
		/// 审签病案
		/// </summary>
		/// <param name="inhosid"></param>
		/// <param name="inhostimes"></param>
		public void SignaturePadByInhosidAndInhostimes(string inhosid,int inhostimes)
		{
			// The update is guarded by the state '提交', so this call signs only records that have
			// already been submitted. Records still in '书写' stay as they are.
			string sql = "UPDATE E_PATIENTPADRECORD SET PADSTATE='审签' WHERE PADSTATE='提交' AND INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES";
			QueryParameterCollection parms = new QueryParameterCollection();
			parms.Add("@INHOSID",inhosid);
			parms.Add("@INHOSTIMES",inhostimes);
			this.data.ExecuteNonQuery(sql,parms);
		}
		#endregion
		#region 判断未审签病案
		/// <summary>
		/// 判断未审签病案
		/// </summary>
		/// <param name="inhosid"></param>
		/// <param name="inhostimes"></param>
		/// <returns></returns>
		public bool ValidatePadIsSignature(string inhosid,int inhostimes)
		{
			// Looks for records of the stay that are still waiting in '提交'.
			string sql = "SELECT PADRECORDNO FROM E_PATIENTPADRECORD WHERE PADSTATE='提交' AND INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES";
			QueryParameterCollection parms = new QueryParameterCollection();
			parms.Add("@INHOSID",inhosid);
			parms.Add("@INHOSTIMES",inhostimes);
			using (IDataReader reader = this.data.ExecuteReader(sql, parms))
			{
				// The result is inverted: true means no '提交' record remains. A stay that has no
				// records at all also returns true.
				return !reader.Read();
			}
		}
		#endregion
		#region 病案归档
		/// <summary>
		/// 病案归档
		/// </summary>
		/// <param name="inhosid"></param>
		/// <param name="inhostimes"></param>
		public void PigeonholePadByInhosidAndInhostimes(string inhosid,int inhostimes)
		{
			// There is no PADSTATE condition, so every record of the stay becomes '归档', including
			// any still in '书写' or '提交'. ISPIGEONHOLE is set to the literal 18, and
			// UntreadPadByInhosidAndInhostimes later sets the same column to 14.
			string sql = "UPDATE E_PATIENTPADRECORD SET PADSTATE='归档',ISPIGEONHOLE=18 WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES";
			QueryParameterCollection parms = new QueryParameterCollection();
			parms.Add("@INHOSID",inhosid);
			parms.Add("@INHOSTIMES",inhostimes);
			this.data.ExecuteNonQuery(sql,parms);
		}

		/// <summary>
		/// 病案归档退档
		/// </summary>
		/// <param name="inhosid"></param>
		/// <param name="inhostimes"></param>
		public void UntreadPadByInhosidAndInhostimes(string inhosid, int inhostimes)
		{
			// Only ISPIGEONHOLE changes. PADSTATE stays '归档', so the state-guarded submit and sign
			// updates no longer match these records.
			string sql = "UPDATE E_PATIENTPADRECORD SET ISPIGEONHOLE=14 WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES";
			QueryParameterCollection parms = new QueryParameterCollection();
			parms.Add("@INHOSID", inhosid);
			parms.Add("@INHOSTIMES", inhostimes);
			this.data.ExecuteNonQuery(sql, parms);
		}
		#endregion

		#region 根据患者标识门诊标识及病案状态获取病历信息列表
		/// <summary>
		/// 根据患者标识门诊标识及病案状态获取病历信息列表
		/// </summary>
		/// <param name="Inhosid"></param>
		/// <param name="Inhostimes"></param>
		/// <param name="Padstate"></param>
		/// <returns></returns>
		public EntityList<EPatientpadrecordData> GetPatientPadRecordByInhosidAndPadStateAndPatientState(string inhosid, int inhostimes,string padstate, bool isinhos)
		{
			try
			{
				EntityList<EPatientpadrecordData> entityList = new EntityList<EPatientpadrecordData>();
				// Same projection as the first lookup, including the inner join to E_PADTYPE used
				// for ordering by PADNAMEORDER.
				StringBuilder sql = new StringBuilder(@"SELECT E_PATIENTPADRECORD.*,A.OPERATORNAME AS LOCKNAME,B.OPERATORNAME AS CREATENAME FROM E_PATIENTPADRECORD INNER JOIN E_PADTYPE ON E_PATIENTPADRECORD.PADNAMEID=E_PADTYPE.PADNAMEID ");
				sql.Append(@"INNER JOIN T_OPERATOR B ON B.OPERATORID=E_PATIENTPADRECORD.REGISTERDOCTORID ");
				sql.Append(@"LEFT JOIN T_OPERATOR A ON A.OPERATORID=E_PATIENTPADRECORD.LOCKDOCTORID ");
				// isinhos chooses H_INHOS_RECORD or H_LEAVEHOS_RECORD. Since the join is inner,
				// records come back only when the stay has a matching row in the chosen table. For
				// example, isinhos false for a stay found only in H_INHOS_RECORD returns an empty
				// list. Only these two fixed names can enter the SQL text.
				sql.Append(@"INNER JOIN " + (isinhos ? "H_INHOS_RECORD" : "H_LEAVEHOS_RECORD") + " P ");
				// P joins on both INHOSID and INHOSTIMES, so only the row for this exact stay
				// matches.
				sql.Append(@"ON P.INHOSID=E_PATIENTPADRECORD.INHOSID AND P.INHOSTIMES=E_PATIENTPADRECORD.INHOSTIMES ");
				// The columns are qualified with the table name because P also has INHOSID and
				// INHOSTIMES. Comparing @PADSTATE with '全部' makes that value a wildcard that
				// returns every state. Any other value filters on an exact match.
				sql.Append(@"WHERE E_PATIENTPADRECORD.INHOSID=@INHOSID AND E_PATIENTPADRECORD.INHOSTIMES=@INHOSTIMES AND (PADSTATE=@PADSTATE OR @PADSTATE='全部') ORDER BY E_PADTYPE.PADNAMEORDER");

				QueryParameterCollection parms = new QueryParameterCollection();
				parms.Add("@INHOSID", inhosid);
				parms.Add("@INHOSTIMES", inhostimes);
				// The same value fills both @PADSTATE comparisons, so one parameter acts as either
				// a filter or a wildcard.
				parms.Add("@PADSTATE", padstate);
				using (IDataReader dataReader = this.data.ExecuteReader(sql.ToString(), parms))
				{
					while (dataReader.Read())
					{
						EPatientpadrecordData a = this.GetData(dataReader,
						delegate(IDataReader iDataReader, EPatientpadrecordData ePatientpadrecordData)
						{
							if (iDataReader["LOCKNAME"] != DBNull.Value)
							{
								ePatientpadrecordData.Lockoperatorname = iDataReader["LOCKNAME"].ToString();
							}
							if (iDataReader["CREATENAME"] != DBNull.Value)
							{
								ePatientpadrecordData.Createoperatorname = iDataReader["CREATENAME"].ToString();
							}
						});

						entityList.Add(a);

					}
				}
				// Rows come back ordered by PADNAMEORDER. An empty list means no record matched
				// the stay, the state filter or the chosen join table.
				return entityList;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion
	}
}
