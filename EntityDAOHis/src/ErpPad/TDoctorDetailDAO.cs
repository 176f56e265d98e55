/*
 * Reads and writes T_DOCTOR_DETAIL rows, each linking a doctor user (GROUPDOCTORID) to a group
 * (GROUPID) with a work, level, operator and time. Insert, Update and Delete send parameterized
 * statements to the shared IDataAccess. The GetAll and Get families build SELECT text from
 * optional fragments and turn each reader row into an entity through GetData, and GetByPrimaryKey
 * does the same for one parameterized match. Three further queries return DataSets that join users
 * and offices. Every public method rethrows any failure as a LogonException wrapping the original.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.ErpPad
{
    /// <summary>
    /// 移动护理-医师组-医师明细 
    /// </summary>
	public class TDoctorDetailDAO {

		#region Agent Members
		IDataAccess data;
		/// <summary>
		/// The accessor is stored as given, with no null check, so a null one only fails when the
		/// first query runs.
		/// </summary>
		public TDoctorDetailDAO(IDataAccess data) {
			this.data = data;

		}
		#endregion

		#region GetData
		private EntityData.His.ErpPad.TDoctorDetailData GetData(IDataReader reader) {
			return GetData(reader, null);
		}

		/// <summary>
		/// Copies the six columns by name into a new entity, and a DBNull column is skipped so its
		/// property keeps the entity's default. Any query whose rows come through here must select
		/// all six columns. The optional action runs after the standard columns are filled, so it
		/// can read extra columns or override values. AcceptChange runs last, after the callback's
		/// changes.
		/// </summary>
		private EntityData.His.ErpPad.TDoctorDetailData GetData(IDataReader reader, Action<IDataReader, EntityData.His.ErpPad.TDoctorDetailData> action) {
			EntityData.His.ErpPad.TDoctorDetailData entity = new EntityData.His.ErpPad.TDoctorDetailData();
			if (reader["GROUPID"] != DBNull.Value) {
				entity.Groupid = reader["GROUPID"].ToString();
			}

			if (reader["GROUPDOCTORID"] != DBNull.Value) {
				entity.Groupdoctorid = reader["GROUPDOCTORID"].ToString();
			}

			if (reader["GROUPWORK"] != DBNull.Value) {
				entity.Groupwork = reader["GROUPWORK"].ToString();
			}

			if (reader["LEVEL"] != DBNull.Value) {
				entity.Level = reader["LEVEL"].ToString();
			}

			if (reader["OPERATORID"] != DBNull.Value) {
				entity.Operatorid = reader["OPERATORID"].ToString();
			}

			// OPERATORTIME is the only column converted rather than read as text; a value
			// Convert.ToDateTime cannot parse throws, and the calling method wraps it.
			if (reader["OPERATORTIME"] != DBNull.Value) {
				entity.Operatortime = Convert.ToDateTime(reader["OPERATORTIME"]);
			}

			if (action != null) {
				action(reader, entity);
			}

			entity.AcceptChange();
			return entity;
		}
		#endregion

		#region Insert method
		public int Insert(EntityData.His.ErpPad.TDoctorDetailData entity) {
			try {
                string sqlText = "INSERT INTO T_DOCTOR_DETAIL (GROUPID,GROUPDOCTORID,GROUPWORK,LEVEL,OPERATORID,OPERATORTIME) VALUES (@GROUPID,@GROUPDOCTORID,@GROUPWORK,@LEVEL,@OPERATORID,@OPERATORTIME)";
				QueryParameterCollection paramCollection = new QueryParameterCollection();
                paramCollection.Add("@GROUPID", entity.Groupid);
                paramCollection.Add("@GROUPDOCTORID", entity.Groupdoctorid);
                paramCollection.Add("@GROUPWORK", entity.Groupwork);
                paramCollection.Add("@LEVEL", entity.Level);
                paramCollection.Add("@OPERATORID", entity.Operatorid);
                paramCollection.Add("@OPERATORTIME", entity.Operatortime);
				return data.ExecuteNonQuery(sqlText, paramCollection);
			} catch (Exception ex) {
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Matches the row on GROUPID and GROUPDOCTORID and rewrites the other four columns, so
        /// those two IDs cannot be changed here; with no matching row the statement touches
        /// nothing.
        /// </summary>
        public int Update(EntityData.His.ErpPad.TDoctorDetailData entity)
        {
			try {
				string sqlText = "UPDATE T_DOCTOR_DETAIL SET GROUPWORK=@GROUPWORK,LEVEL=@LEVEL,OPERATORID=@OPERATORID,OPERATORTIME=@OPERATORTIME WHERE GROUPID=@GROUPID AND GROUPDOCTORID=@GROUPDOCTORID";
				QueryParameterCollection paramCollection = new QueryParameterCollection();
                paramCollection.Add("@GROUPID", entity.Groupid);
                paramCollection.Add("@GROUPDOCTORID", entity.Groupdoctorid);
                paramCollection.Add("@GROUPWORK", entity.Groupwork);
                paramCollection.Add("@LEVEL", entity.Level);
                paramCollection.Add("@OPERATORID", entity.Operatorid);
                paramCollection.Add("@OPERATORTIME", entity.Operatortime);
				return data.ExecuteNonQuery(sqlText, paramCollection);
			} catch (Exception ex) {
				throw new LogonException(ex.Message, ex);
			}
		}

		public int Delete(string groupid, string groupdoctorid) {
			try {
				string sqlText = "DELETE FROM T_DOCTOR_DETAIL WHERE GROUPID=@GROUPID AND GROUPDOCTORID=@GROUPDOCTORID";
				QueryParameterCollection paramCollection = new QueryParameterCollection();
				paramCollection.Add("@GROUPID", groupid);
				paramCollection.Add("@GROUPDOCTORID", groupdoctorid);
				return data.ExecuteNonQuery(sqlText, paramCollection);
			} catch (Exception ex) {
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Removes every doctor row of the group in a single statement.
        /// </summary>
        public int Delete(string groupid)
        {
            try
            {
                string sqlText = "DELETE FROM T_DOCTOR_DETAIL WHERE GROUPID=@GROUPID";
                QueryParameterCollection paramCollection = new QueryParameterCollection();
                paramCollection.Add("@GROUPID", groupid);
                return data.ExecuteNonQuery(sqlText, paramCollection);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		#endregion

		#region GetAll methods

		public EntityList<EntityData.His.ErpPad.TDoctorDetailData> GetAll() {
			return GetAll(null, null);
		}

		/// <summary>
		/// 是否传递orderby的sql片段到SQL语句中进行查询
		/// </summary>
		public EntityList<EntityData.His.ErpPad.TDoctorDetailData> GetAll(bool isOrderBy, string context) {
			// True makes context only the ORDER BY body, so "OPERATORTIME DESC" gives the default
			// SELECT plus " ORDER BY OPERATORTIME DESC". False makes context a complete
			// replacement SELECT with no ordering.
			if (isOrderBy) {
				return GetAll(context, null);
			} else {
				return GetAll(null, context);
			}
		}

		public EntityList<EntityData.His.ErpPad.TDoctorDetailData> GetAll(string orderBy, string sqlText) {
			try {
				EntityList<EntityData.His.ErpPad.TDoctorDetailData> entityList = new EntityList<EntityData.His.ErpPad.TDoctorDetailData>();
				// The prefix is added here, so callers pass only the column list; null or empty
				// adds nothing.
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				// A caller's sqlText replaces the default full-table SELECT and only gets the
				// ORDER BY appended, so it must not end in one already.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT GROUPID,GROUPDOCTORID,GROUPWORK,LEVEL,OPERATORID,OPERATORTIME FROM T_DOCTOR_DETAIL" + orderBy : sqlText + orderBy;

				// The text runs without parameters. The using block closes the reader even if
				// GetData throws partway. No rows yields an empty list, not null.
				using (IDataReader reader = data.ExecuteReader(sqlText)) {
					while (reader.Read()) {
                        EntityData.His.ErpPad.TDoctorDetailData entity = GetData(reader);
						entityList.Add(entity);
					}
				}
				return entityList;
			} catch (Exception ex) {
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion

		#region Get methods

		public EntityList<EntityData.His.ErpPad.TDoctorDetailData> Get(string whereClause) {
			return Get(whereClause, null, null);
		}

		/// <summary>
		/// 是否传递orderby的sql片段到SQL语句中进行查询
		/// </summary>
		public EntityList<EntityData.His.ErpPad.TDoctorDetailData> Get(string whereClause, bool isOrderBy, string context) {
			if (isOrderBy) {
				return Get(whereClause, context, null);
			} else {
				return Get(whereClause, null, context);
			}
		}

		public EntityList<EntityData.His.ErpPad.TDoctorDetailData> Get(string whereClause, string orderBy, string sqlText) {
			try {
				EntityList<EntityData.His.ErpPad.TDoctorDetailData> entityList = new EntityList<EntityData.His.ErpPad.TDoctorDetailData>();
				// whereClause holds only the condition. For example, "GROUPID='G1'" with orderBy
				// "LEVEL" gives "... FROM T_DOCTOR_DETAIL WHERE GROUPID='G1' ORDER BY LEVEL".
				whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				// A replacement sqlText gets WHERE and then ORDER BY appended, so it must not
				// already have its own top-level WHERE.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT GROUPID,GROUPDOCTORID,GROUPWORK,LEVEL,OPERATORID,OPERATORTIME FROM T_DOCTOR_DETAIL" + whereClause + orderBy : sqlText + whereClause + orderBy;

				using (IDataReader reader = data.ExecuteReader(sqlText)) {
					while (reader.Read()) {
                        EntityData.His.ErpPad.TDoctorDetailData entity = GetData(reader);
						entityList.Add(entity);
					}
				}
				return entityList;
			} catch (Exception ex) {
				throw new LogonException(ex.Message, ex);
			}
		}

		public EntityData.His.ErpPad.TDoctorDetailData GetByPrimaryKey(string groupid, string groupdoctorid, string groupwork, string level, string operatorid, DateTime operatortime) {
			return GetByPrimaryKey(groupid, groupdoctorid, groupwork, level, operatorid, operatortime, null);
		}

		/// <summary>
		/// Matches on all six columns, including the exact OPERATORTIME, so callers need every
		/// stored value, not just the two IDs. A replacement sqlText still receives all six
		/// parameters.
		/// </summary>
		public EntityData.His.ErpPad.TDoctorDetailData GetByPrimaryKey(string groupid, string groupdoctorid, string groupwork, string level, string operatorid, DateTime operatortime, string sqlText) {
			try {
                EntityData.His.ErpPad.TDoctorDetailData entity = null;
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT GROUPID,GROUPDOCTORID,GROUPWORK,LEVEL,OPERATORID,OPERATORTIME FROM T_DOCTOR_DETAIL WHERE GROUPID=@GROUPID AND GROUPDOCTORID=@GROUPDOCTORID AND GROUPWORK=@GROUPWORK AND LEVEL=@LEVEL AND OPERATORID=@OPERATORID AND OPERATORTIME=@OPERATORTIME" : sqlText;
				QueryParameterCollection paramCollection = new QueryParameterCollection();
				paramCollection.Add("@GROUPID", groupid);
				paramCollection.Add("@GROUPDOCTORID", groupdoctorid);
				paramCollection.Add("@GROUPWORK", groupwork);
				paramCollection.Add("@LEVEL", level);
				paramCollection.Add("@OPERATORID", operatorid);
				paramCollection.Add("@OPERATORTIME", operatortime);
				using (IDataReader reader = data.ExecuteReader(sqlText, paramCollection)) {
					// Each row read overwrites entity, so the last matching row wins; with no
					// match the method returns null.
					while (reader.Read()) {
						entity = GetData(reader);
					}
				}
				return entity;
			} catch (Exception ex) {
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion

        /// <summary>
        /// 根据科室ID获取尚未创建的医师数据
        /// </summary>
        /// <param name="OfficeID"></param>
        /// <returns></returns>
        public DataSet GetUserNotInGroup(string OfficeID)
        {
            try
            {
                string sqlText = string.Empty;
                DataSet entityData = new DataSet();
                QueryParameterCollection paramCollection = new QueryParameterCollection();
                // Lists users attached to the office who are in none of that office's doctor
                // groups. Grouping by user keeps a user linked through several operators to a
                // single row. USERINFO is the name followed by the role in brackets, so name "abc"
                // with role "r" gives "abc(r)", and an empty or null role gives "abc". NOT EXISTS
                // drops users already in a T_DOCTOR_DETAIL row of a group with the same OFFICEID.
                // Roles containing 实习 or 进修 are excluded, while a null role is kept.
                sqlText = @"SELECT  A.USERID,A.USERNAME,A.ROLE,A.USERINFO,'' GROUPWORK,'' LEVEL FROM (
                        SELECT T_OFFICE.OFFICEID, T_OFFICE.OFFICE,TU.USERID,tu.USERNAME,tu.ROLE,
                        tu.USERNAME ||  case when tu.ROLE = '' or tu.ROLE is null then '' else '(' || tu.ROLE || ')' end USERINFO 
                        FROM T_OFFICEATTACH,T_OFFICE,T_OPERATOR  TP,
                        T_USERS  TU 
                        WHERE T_OFFICEATTACH.OFFICEID=T_OFFICE.OFFICEID 
                        AND T_OFFICEATTACH.OFFICEID = @OFFICEID
                        AND T_OFFICEATTACH.OPERATORID = TP.OPERATORID AND TP.USERID = TU.USERID 
                        group by T_OFFICE.OFFICEID,T_OFFICE.OFFICE,TU.USERID,tu.USERNAME,tu.ROLE ) AS A  
where not exists( 
select * from ( select a.OFFICEID,b.GROUPDOCTORID from  T_DOCTOR_GROUP A join T_DOCTOR_DETAIL B on a.GROUPID = b.GROUPID ) as B
where A.USERID = B.GROUPDOCTORID and A.OFFICEID = B.OFFICEID)  AND  (A.ROLE is null or (A.ROLE not like '%实习%' AND A.ROLE not like '%进修%'))";
                paramCollection.Add("@OFFICEID", OfficeID);

                data.ExecuteDataset(sqlText, paramCollection, entityData, "T_DOCTORDETAIL");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取用户组中的用户
        /// </summary>
        /// <param name="GroupID"></param>
        /// <returns></returns>
        public DataSet GetGroupUserInfo(string GroupID)
        {
            try
            {
                string sqlText = string.Empty;
                DataSet entityData = new DataSet();
                QueryParameterCollection paramCollection = new QueryParameterCollection();
                // Returns user name, role and USERINFO, built the same way, plus every detail
                // column, oldest OPERATORTIME first. The inner join omits detail rows with no
                // matching T_USERS row.
                sqlText = @"select b.USERID,b.USERNAME,b.ROLE,  b.USERNAME ||  case when b.ROLE = '' or b.ROLE is null then '' else '(' || b.ROLE || ')' end USERINFO ,
                        a.* from T_DOCTOR_DETAIL a join T_USERS b on a.GROUPDOCTORID = b.USERID
                        where a.GROUPID = @GROUPID order by a.OPERATORTIME ";
                paramCollection.Add("@GROUPID", GroupID);

                data.ExecuteDataset(sqlText, paramCollection, entityData, "T_DOCTORDETAIL");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据用户id获取用户信息
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public DataSet GetUserInfo(string UserID)
        {
            try
            {
                string sqlText = string.Empty;
                DataSet entityData = new DataSet();
                QueryParameterCollection paramCollection = new QueryParameterCollection();
                sqlText = "SELECT * FROM T_USERS WHERE USERID = @USERID";
                paramCollection.Add("@USERID", UserID);

                data.ExecuteDataset(sqlText, paramCollection, entityData, "T_USER");
                // Unlike the other DataSet queries, an unknown UserID returns null rather than an
                // empty table, so callers must null-check.
                if (entityData.Tables[0].Rows.Count > 0)
                    return entityData;
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
	}
}
