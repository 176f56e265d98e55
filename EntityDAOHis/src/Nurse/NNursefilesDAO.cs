/*
 * Maps rows of the N_NURSEFILES table to NNursefilesData entities and back, through the
 * IDataAccess passed to the constructor. Insert, Update and Delete build parameterized SQL and
 * return ExecuteNonQuery's result, while GetAll, Get and GetByPrimaryKey run a SELECT through
 * ExecuteReader and turn each row into an entity with the private GetData mapper. A second group
 * of methods returns raw DataSets that join nurse files with T_USERS and T_OFFICE. Caught
 * exceptions are rethrown wrapped, as LogonException in some methods and as plain Exception in
 * others, with the original kept as the inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using EntityData.His.Nurse;

namespace EntityDAO.His.Nurse
{
	public class NNursefilesDAO
	{
		/// <summary>
		/// Set once by the constructor and used by every query in the class; the constructor does
		/// not check it for null, so a null here fails only on the first query.
		/// </summary>
		private IDataAccess data;
        public NNursefilesDAO(IDataAccess data)
		{
			this.data = data;
		}

		#region GetData
		/// <summary>
		/// Shortcut used by the list and key readers when no per-row hook is needed.
		/// </summary>
		private NNursefilesData GetData(IDataReader reader)
		{
			return GetData(reader, null);
		}

		/// <summary>
		/// Columns are read by name, so any custom sqlText given to GetAll, Get or GetByPrimaryKey
		/// must return every column read here. A column holding DBNull is skipped and leaves that
		/// property at whatever value a new NNursefilesData already holds.
		/// </summary>
		private NNursefilesData GetData(IDataReader reader, Action<IDataReader, NNursefilesData> action)
		{
			NNursefilesData entity = new NNursefilesData();
               if (reader["AGE"] != DBNull.Value)
				{
					// Convert.ToInt32 accepts any numeric column type and rounds non-integral
					// values, so an AGE of 30.6 becomes 31.
					entity.Age = Convert.ToInt32(reader["AGE"]);
				}

				if (reader["CONTACTADD"] != DBNull.Value)
				{
					entity.Contactadd = reader["CONTACTADD"].ToString();
				}

				if (reader["CONTACTTEL"] != DBNull.Value)
				{
					entity.Contacttel = reader["CONTACTTEL"].ToString();
				}

				if (reader["DEGREE"] != DBNull.Value)
				{
					entity.Degree = reader["DEGREE"].ToString();
				}

				if (reader["GRADUATESCHOOL"] != DBNull.Value)
				{
					entity.Graduateschool = reader["GRADUATESCHOOL"].ToString();
				}

				if (reader["GRADUATETIME"] != DBNull.Value)
				{
					entity.Graduatetime = Convert.ToDateTime(reader["GRADUATETIME"]);
				}

				if (reader["HOSPITALWORKTIME"] != DBNull.Value)
				{
					entity.Hospitalworktime = Convert.ToDateTime(reader["HOSPITALWORKTIME"]);
				}

				if (reader["NOWDEGREE"] != DBNull.Value)
				{
					entity.Nowdegree = reader["NOWDEGREE"].ToString();
				}

				if (reader["NOWGRADUATESCHOOL"] != DBNull.Value)
				{
					entity.Nowgraduateschool = reader["NOWGRADUATESCHOOL"].ToString();
				}

				if (reader["NOWGRADUATETIME"] != DBNull.Value)
				{
					entity.Nowgraduatetime = Convert.ToDateTime(reader["NOWGRADUATETIME"]);
				}

				if (reader["NURSEFILESID"] != DBNull.Value)
				{
					entity.Nursefilesid = reader["NURSEFILESID"].ToString();
				}

				if (reader["OPERATORDATE"] != DBNull.Value)
				{
					entity.Operatordate = Convert.ToDateTime(reader["OPERATORDATE"]);
				}

				if (reader["OPERATORID"] != DBNull.Value)
				{
					entity.Operatorid = reader["OPERATORID"].ToString();
				}

				if (reader["PERSONALRELATION"] != DBNull.Value)
				{
					entity.Personalrelation = reader["PERSONALRELATION"].ToString();
				}

				if (reader["POSITIONGAINTIME"] != DBNull.Value)
				{
					entity.Positiongaintime = Convert.ToDateTime(reader["POSITIONGAINTIME"]);
				}

				if (reader["REMARK"] != DBNull.Value)
				{
					entity.Remark = reader["REMARK"].ToString();
				}

				if (reader["RESUME"] != DBNull.Value)
				{
					entity.Resume = reader["RESUME"].ToString();
				}

				if (reader["SPECIALTY"] != DBNull.Value)
				{
					entity.Specialty = reader["SPECIALTY"].ToString();
				}

				if (reader["USERID"] != DBNull.Value)
				{
					entity.Userid = reader["USERID"].ToString();
				}

				if (reader["WORKTIME"] != DBNull.Value)
				{
					entity.Worktime = Convert.ToDateTime(reader["WORKTIME"]);
				}
				// The optional hook runs after the standard columns are copied, so it can read
				// extra columns that a custom query returns, or overwrite values set above.
				if (action != null)
			{
				action(reader, entity);
			}
            // Called last, after both the column assignments and the hook, so every change made
            // while loading comes before it.
            entity.AcceptChange();
			return entity;
		}
		#endregion

        #region Insert,Update,Delete,InsertOrUpdate
        /// <summary>
        /// Returns the affected-row count from ExecuteNonQuery. The caller supplies NURSEFILESID,
        /// because the key is inserted like any other column.
        /// </summary>
        public int Insert(NNursefilesData entity)
        {
            try
			{
				  var strSql = @"INSERT INTO N_NURSEFILES (AGE,CONTACTADD,CONTACTTEL,DEGREE,GRADUATESCHOOL,GRADUATETIME,HOSPITALWORKTIME,NOWDEGREE,NOWGRADUATESCHOOL,NOWGRADUATETIME,NURSEFILESID,OPERATORDATE,OPERATORID,PERSONALRELATION,POSITIONGAINTIME,REMARK,RESUME,SPECIALTY,USERID,WORKTIME) VALUES (@AGE,@CONTACTADD,@CONTACTTEL,@DEGREE,@GRADUATESCHOOL,@GRADUATETIME,@HOSPITALWORKTIME,@NOWDEGREE,@NOWGRADUATESCHOOL,@NOWGRADUATETIME,@NURSEFILESID,@OPERATORDATE,@OPERATORID,@PERSONALRELATION,@POSITIONGAINTIME,@REMARK,@RESUME,@SPECIALTY,@USERID,@WORKTIME)";

					QueryParameterCollection ps = new QueryParameterCollection();
					// Entity values are passed as they are, with no DBNull conversion here, so how
					// an unset property reaches the database depends on QueryParameterCollection.
					ps.Add("@AGE", entity.Age);
					ps.Add("@CONTACTADD", entity.Contactadd);
					ps.Add("@CONTACTTEL", entity.Contacttel);
					ps.Add("@DEGREE", entity.Degree);
					ps.Add("@GRADUATESCHOOL", entity.Graduateschool);
					ps.Add("@GRADUATETIME", entity.Graduatetime);
					ps.Add("@HOSPITALWORKTIME", entity.Hospitalworktime);
					ps.Add("@NOWDEGREE", entity.Nowdegree);
					ps.Add("@NOWGRADUATESCHOOL", entity.Nowgraduateschool);
					ps.Add("@NOWGRADUATETIME", entity.Nowgraduatetime);
					ps.Add("@NURSEFILESID", entity.Nursefilesid);
					ps.Add("@OPERATORDATE", entity.Operatordate);
					ps.Add("@OPERATORID", entity.Operatorid);
					ps.Add("@PERSONALRELATION", entity.Personalrelation);
					ps.Add("@POSITIONGAINTIME", entity.Positiongaintime);
					ps.Add("@REMARK", entity.Remark);
					ps.Add("@RESUME", entity.Resume);
					ps.Add("@SPECIALTY", entity.Specialty);
					ps.Add("@USERID", entity.Userid);
					ps.Add("@WORKTIME", entity.Worktime);

	               return data.ExecuteNonQuery(strSql, ps);
           }
            catch(Exception ex)
            {
	            throw new LogonException(ex.Message, ex);
            }
        }

            /// <summary>
            /// Overwrites all nineteen non-key columns from the entity, so unchanged fields must
            /// already be loaded in it. The call returns 0 when no row has the given NURSEFILESID.
            /// </summary>
            public int Update(NNursefilesData entity)
        {
            try
			{
				  var strSql = @"UPDATE N_NURSEFILES SET AGE=@AGE,CONTACTADD=@CONTACTADD,CONTACTTEL=@CONTACTTEL,DEGREE=@DEGREE,GRADUATESCHOOL=@GRADUATESCHOOL,GRADUATETIME=@GRADUATETIME,HOSPITALWORKTIME=@HOSPITALWORKTIME,NOWDEGREE=@NOWDEGREE,NOWGRADUATESCHOOL=@NOWGRADUATESCHOOL,NOWGRADUATETIME=@NOWGRADUATETIME,OPERATORDATE=@OPERATORDATE,OPERATORID=@OPERATORID,PERSONALRELATION=@PERSONALRELATION,POSITIONGAINTIME=@POSITIONGAINTIME,REMARK=@REMARK,RESUME=@RESUME,SPECIALTY=@SPECIALTY,USERID=@USERID,WORKTIME=@WORKTIME WHERE NURSEFILESID=@NURSEFILESID";

					QueryParameterCollection ps = new QueryParameterCollection();
					ps.Add("@AGE", entity.Age);
					ps.Add("@CONTACTADD", entity.Contactadd);
					ps.Add("@CONTACTTEL", entity.Contacttel);
					ps.Add("@DEGREE", entity.Degree);
					ps.Add("@GRADUATESCHOOL", entity.Graduateschool);
					ps.Add("@GRADUATETIME", entity.Graduatetime);
					ps.Add("@HOSPITALWORKTIME", entity.Hospitalworktime);
					ps.Add("@NOWDEGREE", entity.Nowdegree);
					ps.Add("@NOWGRADUATESCHOOL", entity.Nowgraduateschool);
					ps.Add("@NOWGRADUATETIME", entity.Nowgraduatetime);
					ps.Add("@OPERATORDATE", entity.Operatordate);
					ps.Add("@OPERATORID", entity.Operatorid);
					ps.Add("@PERSONALRELATION", entity.Personalrelation);
					ps.Add("@POSITIONGAINTIME", entity.Positiongaintime);
					ps.Add("@REMARK", entity.Remark);
					ps.Add("@RESUME", entity.Resume);
					ps.Add("@SPECIALTY", entity.Specialty);
					ps.Add("@USERID", entity.Userid);
					ps.Add("@WORKTIME", entity.Worktime);
					// NURSEFILESID appears only in the WHERE clause, so Update can locate a row
					// but never change its key.
					ps.Add("@NURSEFILESID", entity.Nursefilesid);

	               return data.ExecuteNonQuery(strSql, ps);
           }
            catch(Exception ex)
            {
	            throw new LogonException(ex.Message, ex);
            }
        }

            /// <summary>
            /// Returns the number of rows removed, which is 0 when the id does not exist.
            /// </summary>
            public int Delete(string nursefilesid)
        {
             try
			{
                                  var strSql = @"DELETE FROM N_NURSEFILES WHERE NURSEFILESID=@NURSEFILESID";

					QueryParameterCollection ps = new QueryParameterCollection();
					ps.Add("@NURSEFILESID", nursefilesid);

	               return data.ExecuteNonQuery(strSql, ps);
           }
            catch(Exception ex)
            {
	            throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region 护士长扩展－－－－－－－－－－－－－－－－－－－－－

        /// <summary>
        /// Returns user and office details for one code number, ahead of creating a nurse file. The
        /// join with T_OFFICE is an inner join, so a user whose OFFICEID has no T_OFFICE row gives
        /// an empty table.
        /// </summary>
        public DataSet GetDataFill(string codeno)
        {
            try
            {
                string strsql = string.Empty;
                DataSet ds = new DataSet();

                strsql = "SELECT  USERID,T_USERS.CODENO,T_USERS.SPELLNO,T_USERS.CUSTOMNO,USERNAME,SEX,ROLE,BIRTHDAY,T_OFFICE.OFFICE,DUTY " +
                         "FROM T_USERS,T_OFFICE WHERE T_USERS.CODENO =@CODENO " +
                         "AND T_USERS.OFFICEID =T_OFFICE.OFFICEID";
                QueryParameterCollection ps = new QueryParameterCollection();
                ps.Add("@CODENO", codeno);
                // The result table is named "T_USERS" inside the DataSet, and callers look it up
                // by that name.
                data.ExecuteDataset(strsql, ps, ds, "T_USERS");
                return ds;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }

        }

        /// <summary>
        /// 获得护士档案表ID
        /// </summary>
        /// <param name="codeno"></param>
        /// <returns></returns>
        public DataSet GetID(string codeno)
        {
            // The join starts from the code number and reaches the nurse file through USERID. A
            // user who has no N_NURSEFILES row gives an empty table, so the row count shows
            // whether a file already exists.
            try
            {
                string strsql = string.Empty;
                strsql = "SELECT NURSEFILESID,N_NURSEFILES.USERID FROM T_USERS,N_NURSEFILES " +
                         "WHERE T_USERS.CODENO =@CODENO " +
                         "AND T_USERS.USERID =N_NURSEFILES.USERID";
                QueryParameterCollection ps = new QueryParameterCollection();
                ps.Add("@CODENO", codeno);
                return data.ExecuteDataset(strsql, ps);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }

        }

        /// <summary>
        /// 获得
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public DataSet GetUserID(string userid)
        {
            // Same two columns as GetID but keyed directly on USERID, with no join to T_USERS.
            try
            {
                string strsql = string.Empty;
                strsql = "SELECT NURSEFILESID,N_NURSEFILES.USERID FROM N_NURSEFILES " +
                         "WHERE  N_NURSEFILES.USERID=@USERID";
                QueryParameterCollection ps = new QueryParameterCollection();
                ps.Add("@USERID", userid);
                return data.ExecuteDataset(strsql, ps);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }

        }

        /// <summary>
        /// 获得护士长表中的数据
        /// </summary>
        /// <returns></returns>
        public DataSet GetData()
        {
            // Lists every nurse file that has a matching user and office, in descending
            // NURSEFILESID order, in a table named "TNINFRO".
            try
            {
                string strsql = string.Empty;
                DataSet ds = new DataSet();

                // USERID appears twice in the select list, once through N_NURSEFILES.* and once as
                // T_USERS.USERID.
                strsql = "SELECT N_NURSEFILES.*,T_USERS.USERID,T_USERS.CODENO,T_USERS.SPELLNO,T_USERS.CUSTOMNO,T_USERS.USERNAME, " +
                         "T_USERS.SEX,T_USERS.ROLE,T_USERS.BIRTHDAY,T_OFFICE.OFFICE,T_USERS.DUTY FROM N_NURSEFILES," +
                         "T_USERS,T_OFFICE WHERE N_NURSEFILES.USERID = T_USERS.USERID AND T_USERS.OFFICEID =T_OFFICE.OFFICEID " +
                         "ORDER BY NURSEFILESID DESC";

                data.ExecuteDataset(strsql, ds, "TNINFRO");
                return ds;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }


        /// <summary>
        /// 获得护士长档案表资料
        /// </summary>
        /// <returns></returns>
        public DataSet GetFill(string SysID)
        {
            // Same joined columns as GetData(), narrowed to one NURSEFILESID. This ExecuteDataset
            // overload takes no table name, so the table keeps whatever default name IDataAccess
            // gives it.
            try
            {
                string strsql = string.Empty;

                strsql = "SELECT N_NURSEFILES.*,T_USERS.USERID,T_USERS.CODENO,T_USERS.SPELLNO,T_USERS.CUSTOMNO,T_USERS.USERNAME, " +
                              "T_USERS.SEX,T_USERS.ROLE,T_USERS.BIRTHDAY,T_OFFICE.OFFICE,T_USERS.DUTY FROM N_NURSEFILES," +
                              "T_USERS,T_OFFICE WHERE N_NURSEFILES.USERID = T_USERS.USERID AND T_USERS.OFFICEID =T_OFFICE.OFFICEID " +
                              "AND NURSEFILESID =@NURSEFILESID";
                QueryParameterCollection ps = new QueryParameterCollection();
                ps.Add("@NURSEFILESID", SysID);
                DataSet ds = data.ExecuteDataset(strsql, ps);

                return ds;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// 护士长档案查询，用于护士简历
        /// </summary>
        /// <param name="officeid"></param>
        /// <returns></returns>
        public DataSet FindNurse(object officeid)
        {
            // The subquery selects only the OFFICEID equal to the argument, so the IN filter keeps
            // nurses whose user record is in exactly that office. The argument is an object and is
            // passed to the parameter as it is.
            try
            {
                QueryParameterCollection ps;
                string strsql = string.Empty;
                DataSet ds = new DataSet();
                strsql = "SELECT N_NURSEFILES.*,T_USERS.USERID,T_USERS.CODENO,T_USERS.SPELLNO,T_USERS.CUSTOMNO,T_USERS.USERNAME, T_USERS.SEX," +
                            "T_USERS.ROLE,T_USERS.BIRTHDAY,T_OFFICE.OFFICE,T_USERS.DUTY FROM N_NURSEFILES,T_USERS,T_OFFICE" +
                            " WHERE N_NURSEFILES.USERID = T_USERS.USERID AND T_USERS.OFFICEID =T_OFFICE.OFFICEID " +
                            "AND T_USERS.OFFICEID IN (SELECT OFFICEID FROM T_OFFICE WHERE OFFICEID  = @officeid) ";
                // The capacity of 1 matches the single parameter added below.
                ps = new QueryParameterCollection(1);
                ps.Add("@officeid", officeid);
                data.ExecuteDataset(strsql, ps, ds, "T_NURSE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 护士长档案查询【按科室名称】，用于护士简历
        /// </summary>
        /// <param name="officename"></param>
        /// <returns></returns>
        public DataSet FindNurseMX( string officename)
        {
            // Unlike FindNurse, the subquery matches T_OFFICE.DEPARTMENT and can return several
            // offices, so nurses from every office in that department are included. Results go
            // into a table named "T_NURSE".
            try
            {
                QueryParameterCollection ps;
                string strsql = string.Empty;
                DataSet ds = new DataSet();

                strsql = "SELECT N_NURSEFILES.*,T_USERS.USERID,T_USERS.CODENO,T_USERS.SPELLNO,T_USERS.CUSTOMNO,T_USERS.USERNAME, T_USERS.SEX," +
                      "T_USERS.ROLE,T_USERS.BIRTHDAY,T_OFFICE.OFFICE,T_USERS.DUTY FROM N_NURSEFILES,T_USERS,T_OFFICE" +
                      " WHERE N_NURSEFILES.USERID =T_USERS.USERID AND T_USERS.OFFICEID =T_OFFICE.OFFICEID " +
                      "AND T_USERS.OFFICEID IN (SELECT OFFICEID FROM T_OFFICE WHERE DEPARTMENT  = @officename) ";

                ps = new QueryParameterCollection(1);
                ps.Add("@officename", officename);
                data.ExecuteDataset(strsql, ps, ds, "T_NURSE");

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
       
        #region GetAll
        /// <summary>
        /// Runs the default twenty-column SELECT with no filter and no ordering.
        /// </summary>
        public EntityList<NNursefilesData> GetAll()
		{
            return GetAll(null, null);
		}

        /// <summary>
        /// The flag decides what context means. For example, GetAll(true, "AGE") sorts the default
        /// query by AGE, while GetAll(false, text) runs text as the whole query.
        /// </summary>
        public EntityList<NNursefilesData> GetAll(bool isOrderBy, string context)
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

        public EntityList<NNursefilesData> GetAll(string orderBy, string sqlText)
        {
			 try
            {
                EntityList<NNursefilesData> entities = new EntityList<NNursefilesData>();
                // The ORDER BY clause is added after any custom sqlText, so that text must be a
                // query that still accepts a trailing ORDER BY.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT AGE,CONTACTADD,CONTACTTEL,DEGREE,GRADUATESCHOOL,GRADUATETIME,HOSPITALWORKTIME,NOWDEGREE,NOWGRADUATESCHOOL,NOWGRADUATETIME,NURSEFILESID,OPERATORDATE,OPERATORID,PERSONALRELATION,POSITIONGAINTIME,REMARK,RESUME,SPECIALTY,USERID,WORKTIME FROM N_NURSEFILES" + orderBy : sqlText + orderBy;
                // No parameters are passed here. The using block closes the reader even when
                // GetData throws partway through the rows.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                     // Each row becomes a new entity. An empty result gives an empty list, not
                     // null.
                     NNursefilesData entity = GetData(reader);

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

        #region Get

		
        /// <summary>
        /// Filters the default SELECT with no ordering.
        /// </summary>
        public EntityList<NNursefilesData> Get(string whereClause)
        {
            return Get(whereClause,null, null);
        }

        /// <summary>
        /// Same flag rule as GetAll: true treats context as ORDER BY text, false treats it as the
        /// base query.
        /// </summary>
        public EntityList<NNursefilesData> Get(string whereClause, bool isOrderBy, string context)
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

        public EntityList<NNursefilesData> Get(string whereClause, string orderBy, string sqlText)
        {
			 try
            {
                EntityList<NNursefilesData> entities = new EntityList<NNursefilesData>();
                // The code adds the WHERE keyword itself, so whereClause must not contain it. For
                // example, Get("AGE > 40", "AGE", null) runs "SELECT ... FROM N_NURSEFILES WHERE
                // AGE > 40 ORDER BY AGE". With a custom sqlText the WHERE is appended after it
                // too, so that text must not already have a WHERE clause.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT AGE,CONTACTADD,CONTACTTEL,DEGREE,GRADUATESCHOOL,GRADUATETIME,HOSPITALWORKTIME,NOWDEGREE,NOWGRADUATESCHOOL,NOWGRADUATETIME,NURSEFILESID,OPERATORDATE,OPERATORID,PERSONALRELATION,POSITIONGAINTIME,REMARK,RESUME,SPECIALTY,USERID,WORKTIME FROM N_NURSEFILES" + whereClause + orderBy : sqlText + whereClause + orderBy;


                 // The whole command is plain text with no parameters, so any values in
                 // whereClause go into the SQL exactly as written.
                 using (IDataReader reader =  data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                         NNursefilesData entity = GetData(reader);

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
					/// <summary>
					/// A null sqlText makes the two-argument overload use its default SELECT.
					/// </summary>
					public NNursefilesData GetByPrimaryKey(string nursefilesid)
		{
			return GetByPrimaryKey(nursefilesid, (string)null);
		}

        public NNursefilesData GetByPrimaryKey(string nursefilesid, string sqlText)
		{
		   try
            {
		        NNursefilesData entity = null;

                // The @NURSEFILESID parameter is always added, so a custom sqlText must use that
                // exact name to filter by the key.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT AGE,CONTACTADD,CONTACTTEL,DEGREE,GRADUATESCHOOL,GRADUATETIME,HOSPITALWORKTIME,NOWDEGREE,NOWGRADUATESCHOOL,NOWGRADUATETIME,NURSEFILESID,OPERATORDATE,OPERATORID,PERSONALRELATION,POSITIONGAINTIME,REMARK,RESUME,SPECIALTY,USERID,WORKTIME FROM N_NURSEFILES WHERE NURSEFILESID=@NURSEFILESID" : sqlText;
				QueryParameterCollection ps = new QueryParameterCollection();
				ps.Add("@NURSEFILESID", nursefilesid);

                using (IDataReader reader = data.ExecuteReader(sqlText, ps))
                {
                    // If more than one row comes back, each one replaces the last, so the final
                    // row is the one returned.
                    while (reader.Read())
                    {
                             entity = GetData(reader);
                       
                    }
                }

                // Null means no row matched, and callers must check for it before using the
                // result.
                return entity;
            }
			 catch(Exception ex)
            {
	            throw new LogonException(ex.Message, ex);
            }
		}
        #endregion
	}
}
