/*
 * Maps rows of the E_ERPEPISTEMEROOM table to EErpepistemeroomData entities and back, running each
 * statement through the IDataAccess given to the constructor. Insert, Update and Delete bind
 * entity properties as named parameters. The list readers build a SELECT from an optional order
 * clause, where clause or caller-supplied query text, and turn each row into an entity through
 * GetData. GetAllByOfficeID and the two EMR methods add fixed filters on TEMPTYPE and OFFICEID;
 * the EMR ones return a raw DataSet instead of entities. Every public database method rethrows any
 * failure as LogonException, carrying the original message and the original exception as the inner
 * exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;

namespace EntityDAO.His.EMRPAD
{
	public class EErpepistemeroomDAO
	{
		/// <summary>
		/// Shared by every method and assigned only in the constructor, so all statements of one
		/// instance go through the same data access object.
		/// </summary>
		private IDataAccess data;

		public EErpepistemeroomDAO(IDataAccess data)
		{
			this.data = data;
		}

		#region private methods
		private EErpepistemeroomData GetData(IDataReader reader)
		{
			return GetData(reader, null);
		}

		/// <summary>
		/// Copies each column of the current reader row into a new entity. A column holding DBNull
		/// is skipped, so that property keeps whatever value the entity starts with. Columns are
		/// looked up by name, so any query fed to this method must return all twenty-one of them.
		/// The optional action runs last, after the standard columns, so it can read extra columns
		/// or override values, and AcceptChange is called only after it.
		/// </summary>
		private EErpepistemeroomData GetData(IDataReader reader, Action<IDataReader,EErpepistemeroomData> action)
		{
			EErpepistemeroomData data = new EErpepistemeroomData();
			if(reader["AUDITINGDATE"] != DBNull.Value)
			{
				data.Auditingdate = Convert.ToDateTime(reader["AUDITINGDATE"]);
			}
			if(reader["AUDITINGOPERATORID"] != DBNull.Value)
			{
				data.Auditingoperatorid = reader["AUDITINGOPERATORID"].ToString();
			}
			if(reader["CODENO"] != DBNull.Value)
			{
				data.Codeno = reader["CODENO"].ToString();
			}
			if(reader["CONTENT"] != DBNull.Value)
			{
				data.Content = reader["CONTENT"].ToString();
			}
			if(reader["CUSTOMNO"] != DBNull.Value)
			{
				data.Customno = reader["CUSTOMNO"].ToString();
			}
			if(reader["EPISTEMEID"] != DBNull.Value)
			{
				data.Epistemeid = reader["EPISTEMEID"].ToString();
			}
			// ISAUDITING, ISSTOP and LEAVEL go through Convert.ToInt32 rather than ToString, so a
			// non-numeric value in any of them throws here and ends the whole read.
			if(reader["ISAUDITING"] != DBNull.Value)
			{
				data.Isauditing = Convert.ToInt32(reader["ISAUDITING"]);
			}
			if(reader["ISSTOP"] != DBNull.Value)
			{
				data.Isstop = Convert.ToInt32(reader["ISSTOP"]);
			}
			if(reader["LEAVEL"] != DBNull.Value)
			{
				data.Leavel = Convert.ToInt32(reader["LEAVEL"]);
			}
			if(reader["NODENAME"] != DBNull.Value)
			{
				data.Nodename = reader["NODENAME"].ToString();
			}
			if(reader["PARENTNODEID"] != DBNull.Value)
			{
				data.Parentnodeid = reader["PARENTNODEID"].ToString();
			}
			if(reader["SPELLNO"] != DBNull.Value)
			{
				data.Spellno = reader["SPELLNO"].ToString();
			}
			if(reader["STROKENO"] != DBNull.Value)
			{
				data.Strokeno = reader["STROKENO"].ToString();
			}
			if(reader["TEMPNAME"] != DBNull.Value)
			{
				data.TempName = reader["TEMPNAME"].ToString();
			}
			if(reader["TEMPPATH"] != DBNull.Value)
			{
				data.TempPath = reader["TEMPPATH"].ToString();
			}
			if(reader["PROJECTTYPE"] != DBNull.Value)
			{
				data.ProjectType = reader["PROJECTTYPE"].ToString();
			}
			if(reader["TEMPTYPE"] != DBNull.Value)
			{
				data.TempType = reader["TEMPTYPE"].ToString();
			}
			if(reader["OFFICEID"] != DBNull.Value)
			{
				data.OfficeID = reader["OFFICEID"].ToString();
			}
			if(reader["CREATOPERATORID"] != DBNull.Value)
			{
				data.CreateOperatorID = reader["CREATOPERATORID"].ToString();
			}
			if(reader["CREATETIME"] != DBNull.Value)
			{
				data.CreateTime = Convert.ToDateTime(reader["CREATETIME"]);
			}
			if(reader["UPDATETIME"] != DBNull.Value)
			{
				data.UpdateTime = Convert.ToDateTime(reader["UPDATETIME"]);
			}
			if(action != null)
			{
				action(reader,data);
			}
			data.AcceptChange();
			return data;
		}
		#endregion

		#region public methods
		/// <summary>
		/// Writes one row with twenty columns. UPDATETIME is left out, so a new row gets whatever
		/// the table supplies for it. CREATETIME is taken from the entity, not from the clock.
		/// Returns the affected row count from ExecuteNonQuery.
		/// </summary>
		public int Insert(EErpepistemeroomData entity)
		{
			try
			{
				string sqlText = @"INSERT INTO E_ERPEPISTEMEROOM (AUDITINGDATE,AUDITINGOPERATORID,CODENO,CONTENT, CUSTOMNO,EPISTEMEID,ISAUDITING,ISSTOP,LEAVEL,NODENAME,PARENTNODEID,SPELLNO,STROKENO,  TEMPNAME,TEMPPATH,PROJECTTYPE,TEMPTYPE,OFFICEID,CREATOPERATORID,CREATETIME) VALUES (@AUDITINGDATE,@AUDITINGOPERATORID,@CODENO,@CONTENT,@CUSTOMNO,@EPISTEMEID, @ISAUDITING,@ISSTOP,@LEAVEL,@NODENAME,@PARENTNODEID,@SPELLNO,@STROKENO, @TEMPNAME,@TEMPPATH,@PROJECTTYPE,@TEMPTYPE,@OFFICEID,@CREATOPERATORID,@CREATETIME)";			
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@AUDITINGDATE", entity.Auditingdate);
				parameters.Add("@AUDITINGOPERATORID", entity.Auditingoperatorid);
				parameters.Add("@CODENO", entity.Codeno);
				parameters.Add("@CONTENT", entity.Content);
				parameters.Add("@CUSTOMNO", entity.Customno);
				parameters.Add("@EPISTEMEID", entity.Epistemeid);
				parameters.Add("@ISAUDITING", entity.Isauditing);
				parameters.Add("@ISSTOP", entity.Isstop);
				parameters.Add("@LEAVEL", entity.Leavel);
				parameters.Add("@NODENAME", entity.Nodename);
				parameters.Add("@PARENTNODEID", entity.Parentnodeid);
				parameters.Add("@SPELLNO", entity.Spellno);
				parameters.Add("@STROKENO", entity.Strokeno);
				parameters.Add("@TEMPNAME", entity.TempName);
				parameters.Add("@TEMPPATH", entity.TempPath);
				parameters.Add("@PROJECTTYPE", entity.ProjectType);
				parameters.Add("@TEMPTYPE", entity.TempType);
				parameters.Add("@OFFICEID", entity.OfficeID);
				parameters.Add("@CREATOPERATORID", entity.CreateOperatorID);
				parameters.Add("@CREATETIME", entity.CreateTime);
				return data.ExecuteNonQuery(sqlText, parameters);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Rewrites the row whose EPISTEMEID matches the entity's. CREATOPERATORID and CREATETIME
		/// are not in the SET list, so they keep their inserted values. UPDATETIME is stamped with
		/// DateTime.Now at the time of the call instead of being read from the entity. A return of
		/// 0 means no row had that key.
		/// </summary>
		public int Update(EErpepistemeroomData entity)
		{
			try
			{
				string sqlText = @"UPDATE E_ERPEPISTEMEROOM SET  AUDITINGDATE=@AUDITINGDATE,AUDITINGOPERATORID=@AUDITINGOPERATORID,CODENO=@CODENO, CONTENT=@CONTENT,CUSTOMNO=@CUSTOMNO,ISAUDITING=@ISAUDITING,ISSTOP=@ISSTOP,LEAVEL=@LEAVEL, NODENAME=@NODENAME,PARENTNODEID=@PARENTNODEID,SPELLNO=@SPELLNO,STROKENO=@STROKENO  ,TEMPNAME=@TEMPNAME,TEMPPATH=@TEMPPATH,PROJECTTYPE=@PROJECTTYPE,TEMPTYPE=@TEMPTYPE,OFFICEID=@OFFICEID,UPDATETIME=@UPDATETIME WHERE EPISTEMEID=@EPISTEMEID";			
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@AUDITINGDATE", entity.Auditingdate);
				parameters.Add("@AUDITINGOPERATORID", entity.Auditingoperatorid);
				parameters.Add("@CODENO", entity.Codeno);
				parameters.Add("@CONTENT", entity.Content);
				parameters.Add("@CUSTOMNO", entity.Customno);
				parameters.Add("@ISAUDITING", entity.Isauditing);
				parameters.Add("@ISSTOP", entity.Isstop);
				parameters.Add("@LEAVEL", entity.Leavel);
				parameters.Add("@NODENAME", entity.Nodename);
				parameters.Add("@PARENTNODEID", entity.Parentnodeid);
				parameters.Add("@SPELLNO", entity.Spellno);
				parameters.Add("@STROKENO", entity.Strokeno);
				parameters.Add("@TEMPNAME", entity.TempName);
				parameters.Add("@TEMPPATH", entity.TempPath);
				parameters.Add("@PROJECTTYPE", entity.ProjectType);
				parameters.Add("@TEMPTYPE", entity.TempType);
				parameters.Add("@OFFICEID", entity.OfficeID);
				parameters.Add("@UPDATETIME",DateTime.Now);
				// Bound last to match the WHERE placeholder; because EPISTEMEID is not in the SET
				// list, Update cannot change a row's key.
				parameters.Add("@EPISTEMEID", entity.Epistemeid);
				return data.ExecuteNonQuery(sqlText, parameters);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Removes the row with the given EPISTEMEID and returns the number of deleted rows, which
		/// is 0 when none matched.
		/// </summary>
		public int Delete(string epistemeid)
		{
			try
			{
				string sqlText = @"DELETE FROM E_ERPEPISTEMEROOM WHERE EPISTEMEID=@EPISTEMEID";			
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@EPISTEMEID", epistemeid);
				return data.ExecuteNonQuery(sqlText, parameters);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public EntityList<EErpepistemeroomData> GetAll()
		{
			return GetAll(null,null);
		}
		/// <summary>
		/// Decides how context is used. When isOrderBy is true, context becomes the ORDER BY text
		/// for the default query. Otherwise it replaces the whole SELECT and no ordering is added.
		/// For example, GetAll(true, "LEAVEL") runs the default SELECT followed by " ORDER BY
		/// LEAVEL".
		/// </summary>
		public EntityList<EErpepistemeroomData> GetAll(bool isOrderBy,string context)
		{
			if (isOrderBy)
				return GetAll(context,null);
			else
				return GetAll(null,context);
		}
		/// <summary>
		/// Null or empty arguments fall back to no ordering and the built-in SELECT of all columns.
		/// A caller's sqlText gets the ORDER BY appended to its end, so it must be a statement that
		/// can still take one. The query runs without parameters, and an empty result gives an
		/// empty list rather than null.
		/// </summary>
		public EntityList<EErpepistemeroomData> GetAll(string orderBy,string sqlText)
		{
			try
			{
				EntityList<EErpepistemeroomData> list = new EntityList<EErpepistemeroomData>();
				
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				sqlText = string.IsNullOrEmpty(sqlText) ?
					 @"SELECT AUDITINGDATE,AUDITINGOPERATORID,CODENO,CONTENT, CUSTOMNO,EPISTEMEID,ISAUDITING,ISSTOP,LEAVEL,NODENAME,PARENTNODEID,SPELLNO,STROKENO,  TEMPNAME,TEMPPATH,PROJECTTYPE,TEMPTYPE,OFFICEID,CREATOPERATORID,CREATETIME,UPDATETIME FROM E_ERPEPISTEMEROOM" + orderBy :
					 sqlText + orderBy;

				// The using block closes the reader even when GetData throws, before the exception
				// is wrapped below.
				using(IDataReader reader = data.ExecuteReader(sqlText))
				{
					while(reader.Read())
					{
						EErpepistemeroomData item = GetData(reader);
						list.Add(item);
					}
				}
				return list;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 取出所有科室模版和全院
		/// </summary>
        public EntityList<EErpepistemeroomData> GetAllByOfficeID(string officeID)
        {
            try
            {
                EntityList<EErpepistemeroomData> list = new EntityList<EErpepistemeroomData>();
                // Returns rows whose TEMPTYPE equals the literal '全院' together with those of the
                // given office, sorted by OFFICEID and then EPISTEMEID. Unlike the EMR methods
                // below, this query does not filter on ISSTOP or PROJECTTYPE.
                string sqlText = @"SELECT AUDITINGDATE,AUDITINGOPERATORID,CODENO,CONTENT, CUSTOMNO,EPISTEMEID,ISAUDITING,ISSTOP,LEAVEL,NODENAME,PARENTNODEID,SPELLNO,STROKENO,  TEMPNAME,TEMPPATH,PROJECTTYPE,TEMPTYPE,OFFICEID,CREATOPERATORID,CREATETIME,UPDATETIME FROM E_ERPEPISTEMEROOM where (TEMPTYPE='全院'OR OFFICEID=@OFFICEID) ORDER BY OFFICEID,EPISTEMEID";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@OFFICEID", officeID);

                using(IDataReader reader = data.ExecuteReader(sqlText, parameters))
                {
                    while(reader.Read())
                    {
                        EErpepistemeroomData item = GetData(reader);
                        list.Add(item);
                    }
                }
                return list;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
		public EntityList<EErpepistemeroomData> Get(string whereClause)
		{
			return Get(whereClause,null,null);
		}
		/// <summary>
		/// Uses the same switch as GetAll(bool, string). When isOrderBy is true, context is the
		/// ORDER BY text; otherwise it is the base SELECT text that whereClause is appended to.
		/// </summary>
		public EntityList<EErpepistemeroomData> Get(string whereClause,bool isOrderBy,string context)
		{
			if (isOrderBy)
				return Get(whereClause,context,null);
			else
				return Get(whereClause,null,context);
		}
		/// <summary>
		/// Builds the statement as base text + " WHERE " + whereClause + " ORDER BY " + orderBy,
		/// dropping each part when it is null or empty. For example, Get("ISSTOP=1", "EPISTEMEID",
		/// null) runs the default SELECT ending in " WHERE ISSTOP=1 ORDER BY EPISTEMEID". Because a
		/// WHERE is appended after a caller's sqlText, that text must end where a WHERE can follow.
		/// whereClause is placed into the statement exactly as given.
		/// </summary>
		public EntityList<EErpepistemeroomData> Get(string whereClause,string orderBy,string sqlText)
		{
			try
			{
				EntityList<EErpepistemeroomData> list = new EntityList<EErpepistemeroomData>();

				whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				sqlText = string.IsNullOrEmpty(sqlText) ?
					@"SELECT AUDITINGDATE,AUDITINGOPERATORID,CODENO,CONTENT,CUSTOMNO,EPISTEMEID,ISAUDITING,ISSTOP,LEAVEL,NODENAME,PARENTNODEID,SPELLNO,STROKENO  ,TEMPNAME,TEMPPATH,PROJECTTYPE,TEMPTYPE,OFFICEID,CREATOPERATORID,CREATETIME,UPDATETIME FROM E_ERPEPISTEMEROOM" + whereClause + orderBy :
					sqlText + whereClause + orderBy;

				using(IDataReader reader = data.ExecuteReader(sqlText))
				{
					while(reader.Read())
					{
						EErpepistemeroomData item = GetData(reader);
						list.Add(item);
					}
				}
				return list;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public EErpepistemeroomData GetByPrimaryKey(string epistemeid)
		{
			return GetByPrimaryKey(epistemeid,null);
		}
		public EErpepistemeroomData GetByPrimaryKey(string epistemeid,string sqlText)
		{
			try
			{
				// This local shadows the data field, which is why the reader below is opened
				// through this.data.
				EErpepistemeroomData data = null;
				sqlText = string.IsNullOrEmpty(sqlText) ?
					@"SELECT AUDITINGDATE,AUDITINGOPERATORID,CODENO,CONTENT,CUSTOMNO,EPISTEMEID,ISAUDITING,ISSTOP,LEAVEL,NODENAME,PARENTNODEID,SPELLNO,STROKENO  ,TEMPNAME,TEMPPATH,PROJECTTYPE,TEMPTYPE,OFFICEID,CREATOPERATORID,CREATETIME,UPDATETIME FROM E_ERPEPISTEMEROOM WHERE EPISTEMEID=@EPISTEMEID" :
					sqlText;


				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@EPISTEMEID", epistemeid);

				using(IDataReader reader = this.data.ExecuteReader(sqlText, parameters))
				{
					while(reader.Read())
					{
						data = GetData(reader);
					}
				}
				return data;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#region EMR模版相关接口
		/// <summary>
		/// 取出病历节点模版
		/// </summary>
		public DataSet GetAllEMRByOffice(string officeID)
		{
			try
			{
				DataSet rtn = new DataSet();
				// Selects the rows for the given office or with TEMPTYPE '全院', drops any whose
				// ISSTOP is 0, and keeps only PROJECTTYPE '模板'. No ORDER BY is given, so row order
				// is left to the database.
				string sqlText = @"SELECT AUDITINGDATE,AUDITINGOPERATORID,CODENO,CONTENT, CUSTOMNO,EPISTEMEID,ISAUDITING,ISSTOP,LEAVEL,NODENAME,PARENTNODEID,SPELLNO,STROKENO,  TEMPNAME,TEMPPATH,PROJECTTYPE,TEMPTYPE,OFFICEID,CREATOPERATORID,CREATETIME,UPDATETIME FROM E_ERPEPISTEMEROOM where (TEMPTYPE='全院'OR OFFICEID=@OFFICEID) AND ISSTOP<>0 AND PROJECTTYPE='模板'";
				QueryParameterCollection parameters = new QueryParameterCollection();
				
				parameters.Add("@OFFICEID", officeID);
				// rtn is handed to ExecuteDataset and then returned as is; no entity mapping or
				// AcceptChange takes place on this path.
				data.ExecuteDataset(sqlText,parameters, rtn);
				return rtn;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}

		}
        /// <summary>
        /// 取出病历节点分类
        /// </summary>
        public DataSet GetEpistemeType(string officeID)
        {
            try
            {
                DataSet rtn = new DataSet();
                // Uses the same office, TEMPTYPE and ISSTOP filter as GetAllEMRByOffice, but with
                // PROJECTTYPE '只显示' and only six columns. Its rows therefore could not be passed
                // through GetData, which reads all twenty-one.
                string sqlText = @"SELECT EPISTEMEID,NODENAME,TEMPTYPE,PARENTNODEID,SPELLNO,STROKENO  FROM E_ERPEPISTEMEROOM where (TEMPTYPE='全院'OR OFFICEID=@OFFICEID) AND ISSTOP<>0 AND PROJECTTYPE='只显示'";
                QueryParameterCollection parameters = new QueryParameterCollection();

                parameters.Add("@OFFICEID", officeID);
                data.ExecuteDataset(sqlText, parameters, rtn);
                return rtn;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

		#endregion
		#endregion
	}
}
