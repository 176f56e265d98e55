/*
 * Maps rows of T_NOVITIATE_INFO, keyed by NOVID and NOVTEACHERID, to TNovitiateInfoData entities,
 * and runs two user lookups that return DataSets. The CRUD and select methods follow the same
 * pattern: build SQL, bind named parameters, run it through the IDataAccess given to the
 * constructor, and map each reader row with GetData. The two DataSet methods join the user,
 * operator and office tables to list users who are either outside or inside a given NOVTEACHERID
 * group. Every public method rethrows any failure as a LogonException wrapping the original
 * exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.ErpPad;

namespace EntityDAO.His.ErpPad
{
	public class TNovitiateInfoDAO
	{
		IDataAccess data;

		public TNovitiateInfoDAO(IDataAccess data)
        {
			this.data = data;
        }

		private TNovitiateInfoData GetData(IDataReader reader)
        {
			return this.GetData(reader, null);
		}


		/// <summary>
		/// DBNull columns are skipped, so those properties keep their defaults. The optional action
		/// runs after the five base columns are set and before AcceptChange; no method in this
		/// class passes one.
		/// </summary>
		private TNovitiateInfoData GetData(IDataReader reader, Action<IDataReader, TNovitiateInfoData> action)
        {
			TNovitiateInfoData entity = new TNovitiateInfoData();
			    
			if (reader["NOVID"] != DBNull.Value) 
            {
                entity.Novid = reader["NOVID"].ToString();
			}
			if (reader["NOVTEACHERID"] != DBNull.Value) 
            {
                entity.Novteacherid = reader["NOVTEACHERID"].ToString();
			}
			if (reader["NOVWORK"] != DBNull.Value) 
            {
                entity.Novwork = reader["NOVWORK"].ToString();
			}
			if (reader["OPERATORID"] != DBNull.Value) 
            {
                entity.Operatorid = reader["OPERATORID"].ToString();
			}
			if (reader["OPERATORTIME"] != DBNull.Value) 
            {
                entity.Operatortime = Convert.ToDateTime(reader["OPERATORTIME"]);
			}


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
		public int Insert(TNovitiateInfoData entity)
        {
            try
            {
				const string cmdText = @"INSERT INTO T_NOVITIATE_INFO (NOVID,NOVTEACHERID,NOVWORK,OPERATORID,OPERATORTIME) VALUES (@NOVID,@NOVTEACHERID,@NOVWORK,@OPERATORID,@OPERATORTIME)";

				QueryParameterCollection parameters = new QueryParameterCollection();	
				parameters.Add("@NOVID", entity.Novid);
				parameters.Add("@NOVTEACHERID", entity.Novteacherid);
				parameters.Add("@NOVWORK", entity.Novwork);
				parameters.Add("@OPERATORID", entity.Operatorid);
				parameters.Add("@OPERATORTIME", entity.Operatortime);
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
		public int Update(TNovitiateInfoData entity)
        {
			try
            {
				// NOVWORK, OPERATORID and OPERATORTIME are overwritten; NOVID and NOVTEACHERID
				// only locate the row and are never changed. The count from ExecuteNonQuery is
				// returned, so 0 means no row had that key pair.
				const string cmdText = @"UPDATE T_NOVITIATE_INFO SET NOVWORK=@NOVWORK,OPERATORID=@OPERATORID,OPERATORTIME=@OPERATORTIME WHERE NOVID=@NOVID AND NOVTEACHERID=@NOVTEACHERID";

				QueryParameterCollection parameters = new QueryParameterCollection();		
				parameters.Add("@NOVWORK", entity.Novwork);
				parameters.Add("@OPERATORID", entity.Operatorid);
				parameters.Add("@OPERATORTIME", entity.Operatortime);

				parameters.Add("@NOVID", entity.Novid);
				parameters.Add("@NOVTEACHERID", entity.Novteacherid);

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
		/// <param name="novid"></param>
		/// <param name="novteacherid"></param>
		/// <returns></returns>
		public int Delete(string novid, string novteacherid)
        {
			try
            {
				const string cmdText = @"DELETE FROM T_NOVITIATE_INFO WHERE NOVID=@NOVID AND NOVTEACHERID=@NOVTEACHERID";

				QueryParameterCollection parameters = new QueryParameterCollection();	
				parameters.Add("@NOVID", novid);
				parameters.Add("@NOVTEACHERID", novteacherid);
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
		public EntityList<TNovitiateInfoData> GetAll()
        {
			return this.GetAll(null, null);
		}

		/// <summary>
		/// true treats context as the ORDER BY list, and false treats it as a replacement base
		/// query with no ordering.
		/// </summary>
		public EntityList<TNovitiateInfoData> GetAll(bool isOrderBy, string context)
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

		public EntityList<TNovitiateInfoData> GetAll(string orderBy, string sqlText)
        {
			try
            {
				EntityList<TNovitiateInfoData> entities = new EntityList<TNovitiateInfoData>();

				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				
				// A custom sqlText runs as given with the ORDER BY text appended. For example,
				// GetAll("OPERATORTIME", null) runs the default SELECT followed by " ORDER BY
				// OPERATORTIME".
				sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT NOVID,NOVTEACHERID,NOVWORK,OPERATORID,OPERATORTIME FROM T_NOVITIATE_INFO" + orderBy : sqlText + orderBy;

				using(IDataReader reader = data.ExecuteReader(sqlText))
				{
					while(reader.Read())
					{
						TNovitiateInfoData entity = this.GetData(reader);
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
		public EntityList<TNovitiateInfoData> Get(string whereClause)
        {
			return this.Get(whereClause, null, null);
		}

		public EntityList<TNovitiateInfoData> Get(string whereClause, bool isOrderBy, string context)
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

		public EntityList<TNovitiateInfoData> Get(string whereClause, string orderBy, string sqlText)
        {
			try
            {
				EntityList<TNovitiateInfoData> entities = new EntityList<TNovitiateInfoData>();

				// The keyword and a leading space are added only when the argument is non-empty.
				// The clause text itself is concatenated into the SQL, and the query runs with no
				// parameters.
				whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				
				// A custom sqlText is followed by WHERE and then ORDER BY, so it must end where a
				// WHERE clause can start.
				sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT NOVID,NOVTEACHERID,NOVWORK,OPERATORID,OPERATORTIME FROM T_NOVITIATE_INFO" + whereClause + orderBy : sqlText + whereClause + orderBy;

				using(IDataReader reader = data.ExecuteReader(sqlText))
				{
					while(reader.Read())
					{
						TNovitiateInfoData entity = this.GetData(reader);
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

		public TNovitiateInfoData GetByPrimaryKey(string novid, string novteacherid)
        {
			return this.GetByPrimaryKey(novid, novteacherid, null);
		}

		public TNovitiateInfoData GetByPrimaryKey(string novid, string novteacherid, string sqlText)
        {
			try
            {
				TNovitiateInfoData entity = null;

                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT NOVID,NOVTEACHERID,NOVWORK,OPERATORID,OPERATORTIME FROM T_NOVITIATE_INFO WHERE NOVID=@NOVID AND NOVTEACHERID=@NOVTEACHERID" : sqlText;

				QueryParameterCollection parameters = new QueryParameterCollection();	
				parameters.Add("@NOVID", novid);
				parameters.Add("@NOVTEACHERID", novteacherid);

				using(IDataReader reader = data.ExecuteReader(sqlText, parameters))
				{
					// A repeated key pair makes the last row win. With no rows the method returns
					// null.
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
		/// 获取未分权的人员
		/// </summary>
		/// <param name="OfficeID">科室</param>
		/// <returns></returns>
		public DataSet GetNovNotInGroup(string OfficeID)
		{
			try
			{
				string strSQL = string.Empty;
				DataSet dsResult = new DataSet();

				QueryParameterCollection parameters = new QueryParameterCollection();
				// The inner query lists the users attached to the office through T_OPERATOR, and
				// GROUP BY removes the duplicates caused by multiple operator rows per user.
				// USERINFO appends "(role)" only when ROLE is non-empty, so a user named "A" with
				// role "R" shows as "A(R)". The outer filter drops any user whose USERID already
				// appears as a NOVID anywhere in T_NOVITIATE_INFO, and keeps only users whose ROLE
				// contains one of the two literal substrings.
				strSQL = @"SELECT * FROM (
                        SELECT T_OFFICE.OFFICE,TU.USERID,tu.USERNAME,tu.ROLE,
                        tu.USERNAME ||  case when tu.ROLE = '' or tu.ROLE is null then '' else '(' || tu.ROLE || ')' end USERINFO 
                        FROM T_OFFICEATTACH,T_OFFICE,T_OPERATOR  TP,
                        T_USERS  TU 
                        WHERE T_OFFICEATTACH.OFFICEID=T_OFFICE.OFFICEID 
                        AND T_OFFICEATTACH.OFFICEID = @OFFICEID
                        AND T_OFFICEATTACH.OPERATORID = TP.OPERATORID AND TP.USERID = TU.USERID 
                        group by T_OFFICE.OFFICE,TU.USERID,tu.USERNAME,tu.ROLE ) AS A LEFT JOIN  T_NOVITIATE_INFO B on A.USERID = B.NOVID
                        WHERE  A.USERID NOT IN (SELECT NOVID FROM T_NOVITIATE_INFO) 
                        AND( A.ROLE like '%实习%' OR A.ROLE like '%进修%')
                        ORDER BY B.OPERATORTIME";

				parameters.Add("@OFFICEID", OfficeID);
				// The result is loaded into a DataTable named "T_DOCTORDETAIL" inside the new
				// DataSet, so callers must read it by that name.
				this.data.ExecuteDataset(strSQL, parameters, dsResult, "T_DOCTORDETAIL");
				
				return dsResult;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 获取分权的人员
		/// </summary>
		/// <param name="NovTeacherID">权限组</param>
		/// <returns></returns>
		public DataSet GetGroupNovInfo(string NovTeacherID)
		{
			try
			{
				string strSQL = string.Empty;
				DataSet dsResult = new DataSet();

				QueryParameterCollection parameters = new QueryParameterCollection();
				// This returns the users whose USERID appears as NOVID under the given
				// NOVTEACHERID, with the same USERINFO format plus every T_NOVITIATE_INFO column.
				// The inner join drops info rows that have no matching user.
				strSQL = @"select A.USERID, A.USERNAME,A.ROLE,A.USERNAME ||  case when A.ROLE = '' or A.ROLE is null then '' else '(' || A.ROLE || ')' end USERINFO,B.*
                        from T_USERS A JOIN T_NOVITIATE_INFO B ON A.USERID = B.NOVID
                        where b.NOVTEACHERID = @NOVTEACHERID";

				parameters.Add("@NOVTEACHERID", NovTeacherID);
				// This uses the same DataTable name as GetNovNotInGroup, so callers can read
				// either result the same way.
				this.data.ExecuteDataset(strSQL, parameters, dsResult, "T_DOCTORDETAIL");
				
				return dsResult;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion
	}
}
