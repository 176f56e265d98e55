/*
 * Reads and writes rows of the N_NLEARNPMANAGEMENT table through an injected IDataAccess, mapping
 * each row onto NNlearnpmanagementData. Insert, Update, Delete and the key and list readers work
 * on the table's fourteen own columns, while the methods in the 床边开放 region run fixed join queries
 * against T_USERS and T_OFFICE and return raw DataSets. Those region queries only see rows with
 * ISTATE = 0, and LeaveUpdate sets ISTATE to 1, so a record drops out of them while staying
 * visible to GetAll, Get and GetByPrimaryKey, whose default queries do not filter on ISTATE.
 * Failures are rethrown wrapped: as LogonException by the entity methods and as plain Exception by
 * the region queries, with the original kept as the inner exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using SystemFramework.NewCommon;
using EntityData.His.Nurse;

namespace EntityDAO.His.Nurse
{
    public class NNlearnpmanagementDAO
    {
        /// <summary>
        /// Every query in the class runs through this one IDataAccess; the class never creates or
        /// disposes it, so its lifetime belongs to the caller.
        /// </summary>
        private IDataAccess data;

        public NNlearnpmanagementDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// Copies an entire reader result into a new DataSet under the given table name; the reader
        /// is disposed as soon as loading ends, so the returned DataSet holds no open connection
        /// state from it.
        /// </summary>
        private DataSet LoadDataset(string sqlText, QueryParameterCollection param, string tableName)
        {
            DataSet dataset = new DataSet();
            using (IDataReader reader = data.ExecuteReader(sqlText, param))
            {
                // OverwriteChanges makes the loaded rows count as original, unchanged values, so
                // the DataSet starts with no pending changes.
                dataset.Load(reader, LoadOption.OverwriteChanges, tableName);
            }
            return dataset;
        }

        private NNlearnpmanagementData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }

        /// <summary>
        /// Builds one entity from the reader's current row, so the caller must already have called
        /// Read. Columns are looked up by name, so any SQL fed through here must return all
        /// fourteen columns; a missing name makes the lookup fail, and that failure surfaces
        /// wrapped by the calling method.
        /// </summary>
        private NNlearnpmanagementData GetData(IDataReader reader, Action<IDataReader, NNlearnpmanagementData> action)
        {
            NNlearnpmanagementData entity = new NNlearnpmanagementData();

            // Each column is tested for DBNull before conversion; a NULL column leaves the
            // property at whatever the new entity holds by default instead of failing in Convert.
            if (reader["AGE"] != DBNull.Value)
            {
                entity.Age = Convert.ToInt32(reader["AGE"]);
            }

            if (reader["COMETIME"] != DBNull.Value)
            {
                entity.Cometime = Convert.ToDateTime(reader["COMETIME"]);
            }

            if (reader["CONTACTINFO"] != DBNull.Value)
            {
                entity.Contactinfo = reader["CONTACTINFO"].ToString();
            }

            if (reader["GRADUATESCHOOL"] != DBNull.Value)
            {
                entity.Graduateschool = reader["GRADUATESCHOOL"].ToString();
            }

            if (reader["GROUP"] != DBNull.Value)
            {
                entity.Group = reader["GROUP"].ToString();
            }

            if (reader["LEARNPMANAGEMENTID"] != DBNull.Value)
            {
                entity.Learnpmanagementid = reader["LEARNPMANAGEMENTID"].ToString();
            }

            if (reader["OPERATORDATE"] != DBNull.Value)
            {
                entity.Operatordate = Convert.ToDateTime(reader["OPERATORDATE"]);
            }

            if (reader["OPERATORID"] != DBNull.Value)
            {
                entity.Operatorid = reader["OPERATORID"].ToString();
            }

            if (reader["PRACTICESPECIALTY"] != DBNull.Value)
            {
                entity.Practicespecialty = reader["PRACTICESPECIALTY"].ToString();
            }

            if (reader["PRESENTUNIT"] != DBNull.Value)
            {
                entity.Presentunit = reader["PRESENTUNIT"].ToString();
            }

            if (reader["PROFESSIONCARDCODE"] != DBNull.Value)
            {
                entity.Professioncardcode = reader["PROFESSIONCARDCODE"].ToString();
            }

            if (reader["REMARK"] != DBNull.Value)
            {
                entity.Remark = reader["REMARK"].ToString();
            }

            if (reader["RETURNTIME"] != DBNull.Value)
            {
                entity.Returntime = Convert.ToDateTime(reader["RETURNTIME"]);
            }

            if (reader["USERID"] != DBNull.Value)
            {
                entity.Userid = reader["USERID"].ToString();
            }

            // The optional callback sees the same row after the standard columns are mapped, so it
            // can read extra columns or overwrite mapped values.
            if (action != null) action(reader, entity);

            // Called after the callback, so values the callback assigns are set before
            // AcceptChange runs rather than after it.
            entity.AcceptChange();
            return entity;
        }

        /// <summary>
        /// Writes all fourteen columns in one statement, the key included; the caller supplies
        /// LEARNPMANAGEMENTID, since nothing here generates it. Returns whatever ExecuteNonQuery
        /// reports.
        /// </summary>
        public int Insert(NNlearnpmanagementData entity)
        {
            try
            {
                string sqlText = @"INSERT INTO N_NLEARNPMANAGEMENT (AGE,COMETIME,CONTACTINFO,GRADUATESCHOOL,GROUP,LEARNPMANAGEMENTID,OPERATORDATE,OPERATORID,PRACTICESPECIALTY,PRESENTUNIT,PROFESSIONCARDCODE,REMARK,RETURNTIME,USERID) VALUES (@AGE,@COMETIME,@CONTACTINFO,@GRADUATESCHOOL,@GROUP,@LEARNPMANAGEMENTID,@OPERATORDATE,@OPERATORID,@PRACTICESPECIALTY,@PRESENTUNIT,@PROFESSIONCARDCODE,@REMARK,@RETURNTIME,@USERID)";
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@AGE", entity.Age);
                param.Add("@COMETIME", entity.Cometime);
                param.Add("@CONTACTINFO", entity.Contactinfo);
                param.Add("@GRADUATESCHOOL", entity.Graduateschool);
                param.Add("@GROUP", entity.Group);
                param.Add("@LEARNPMANAGEMENTID", entity.Learnpmanagementid);
                param.Add("@OPERATORDATE", entity.Operatordate);
                param.Add("@OPERATORID", entity.Operatorid);
                param.Add("@PRACTICESPECIALTY", entity.Practicespecialty);
                param.Add("@PRESENTUNIT", entity.Presentunit);
                param.Add("@PROFESSIONCARDCODE", entity.Professioncardcode);
                param.Add("@REMARK", entity.Remark);
                param.Add("@RETURNTIME", entity.Returntime);
                param.Add("@USERID", entity.Userid);
                return data.ExecuteNonQuery(sqlText, param);
            }
            catch (Exception ex)
            {
                // Any failure, from building parameters or from the database, reaches the caller
                // as LogonException carrying the same message and the original as its inner
                // exception.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Rewrites every non-key column of the row whose LEARNPMANAGEMENTID matches the entity;
        /// the key itself is only used to find the row and is never changed.
        /// </summary>
        public int Update(NNlearnpmanagementData entity)
        {
            try
            {
                string sqlText = @"UPDATE N_NLEARNPMANAGEMENT SET AGE=@AGE,COMETIME=@COMETIME,CONTACTINFO=@CONTACTINFO,GRADUATESCHOOL=@GRADUATESCHOOL,GROUP=@GROUP,OPERATORDATE=@OPERATORDATE,OPERATORID=@OPERATORID,PRACTICESPECIALTY=@PRACTICESPECIALTY,PRESENTUNIT =@PRESENTUNIT,PROFESSIONCARDCODE=@PROFESSIONCARDCODE,REMARK=@REMARK,RETURNTIME=@RETURNTIME,USERID=@USERID WHERE LEARNPMANAGEMENTID=@LEARNPMANAGEMENTID";
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@AGE", entity.Age);
                param.Add("@COMETIME", entity.Cometime);
                param.Add("@CONTACTINFO", entity.Contactinfo);
                param.Add("@GRADUATESCHOOL", entity.Graduateschool);
                param.Add("@GROUP", entity.Group);
                param.Add("@OPERATORDATE", entity.Operatordate);
                param.Add("@OPERATORID", entity.Operatorid);
                param.Add("@PRACTICESPECIALTY", entity.Practicespecialty);
                param.Add("@PRESENTUNIT", entity.Presentunit);
                param.Add("@PROFESSIONCARDCODE", entity.Professioncardcode);
                param.Add("@REMARK", entity.Remark);
                param.Add("@RETURNTIME", entity.Returntime);
                param.Add("@USERID", entity.Userid);
                // The key parameter comes last, matching its place in the WHERE clause after the
                // SET list.
                param.Add("@LEARNPMANAGEMENTID", entity.Learnpmanagementid);
                return data.ExecuteNonQuery(sqlText, param);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Removes the row outright; LeaveUpdate is the call that only hides a record from the
        /// ISTATE = 0 queries.
        /// </summary>
        public int Delete(string learnpmanagementid)
        {
            try
            {
                string sqlText = string.Empty;
                sqlText = @"DELETE FROM N_NLEARNPMANAGEMENT WHERE LEARNPMANAGEMENTID=@LEARNPMANAGEMENTID";
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@LEARNPMANAGEMENTID", learnpmanagementid);
                return data.ExecuteNonQuery(sqlText, param);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #region 床边开放

        /// <summary>
        /// 离开更新
        /// </summary>
        /// <param name="learnpmanagementid"></param>
        /// <returns></returns>
        public int LeaveUpdate(string learnpmanagementid)
        {
            try
            {
                string sqlText = string.Empty;
                // Marks the record as left by setting ISTATE to 1; after this, GetID, GetUserID,
                // GetFill and GetData() no longer return it, because they all require ISTATE = 0.
                sqlText = @"UPDATE  N_NLEARNPMANAGEMENT SET ISTATE=1 WHERE  LEARNPMANAGEMENTID =@LEARNPMANAGEMENTID ";
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@LEARNPMANAGEMENTID", learnpmanagementid);
                return data.ExecuteNonQuery(sqlText, param);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据工号查询
        /// </summary>
        /// <param name="codeno">工号</param>
        public DataSet GetDataFill(string codeno)
        {
            try
            {
                string sqlText = string.Empty;
                // Joins each user to its office through OFFICEID, so a user whose OFFICEID has no
                // T_OFFICE row is not returned. The result is loaded into a table named T_USERS.
                sqlText = @"SELECT  T_USERS.USERID,T_USERS.CODENO,T_USERS.USERNAME,T_USERS.SEX,T_USERS.BIRTHDAY,T_OFFICE.OFFICE FROM T_USERS,T_OFFICE WHERE T_USERS.CODENO =@CODENO AND T_USERS.OFFICEID =T_OFFICE.OFFICEID";
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@CODENO", codeno);
                DataSet dataset = LoadDataset(sqlText, param, "T_USERS");
                return dataset;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// 根据工号查询判断重复数据
        /// </summary>
        /// <param name="codeno">工号</param>
        public DataSet GetID(string codeno)
        {
            try
            {
                string sqlText = string.Empty;
                // Returns the active (ISTATE = 0) records of the user with this CODENO; a
                // non-empty table means that user already has an open record, which is how
                // duplicates are detected.
                sqlText = @"SELECT LEARNPMANAGEMENTID,N_NLEARNPMANAGEMENT.USERID FROM T_USERS,N_NLEARNPMANAGEMENT WHERE T_USERS.CODENO =@CODENO AND T_USERS.USERID =N_NLEARNPMANAGEMENT.USERID and ISTATE =0";
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@CODENO", codeno);
                return LoadDataset(sqlText, param, "Table");
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// 根据用户ID查询
        /// </summary>
        /// <param name="userid">用户ID</param>
        public DataSet GetUserID(string userid)
        {
            try
            {
                string sqlText = string.Empty;
                // Same duplicate check as GetID but keyed directly on USERID, so it needs no join
                // with T_USERS.
                sqlText = @"SELECT LEARNPMANAGEMENTID,N_NLEARNPMANAGEMENT.USERID FROM N_NLEARNPMANAGEMENT WHERE  N_NLEARNPMANAGEMENT.USERID=@USERID and ISTATE =0";
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@USERID", userid);
                return LoadDataset(sqlText, param, "Table");
            }
            catch (Exception e)
            {

                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// 根据ID查询
        /// </summary>
        /// <param name="SysID"></param>
        public DataSet GetFill(string SysID)
        {
            try
            {
                string sqlText = string.Empty;
                // Returns the full record plus user and office details for one id, but only while
                // it is active; after LeaveUpdate has run for that id the table comes back empty.
                // The record also needs a matching user and office row to appear.
                sqlText = @"SELECT N_NLEARNPMANAGEMENT.*,T_USERS.USERID,T_USERS.CODENO,T_USERS.SPELLNO,T_USERS.CUSTOMNO,T_USERS.USERNAME, T_USERS.SEX,T_USERS.ROLE,T_USERS.BIRTHDAY,T_OFFICE.OFFICE,T_USERS.DUTY FROM N_NLEARNPMANAGEMENT,T_USERS,T_OFFICE WHERE N_NLEARNPMANAGEMENT.USERID = T_USERS.USERID AND T_USERS.OFFICEID =T_OFFICE.OFFICEID AND ISTATE =0  AND LEARNPMANAGEMENTID =@LEARNPMANAGEMENTID";
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@LEARNPMANAGEMENTID", SysID);
                DataSet dataset = LoadDataset(sqlText, param, "Table");
                return dataset;
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询床边开放记录表信息
        /// </summary>
        public DataSet GetData()
        {
            try
            {
                string sqlText = string.Empty;
                DataSet dataset = new DataSet();
                // Lists every active record with its user's CODENO, USERNAME, SEX and office,
                // ordered by LEARNPMANAGEMENTID descending.
                sqlText = @"SELECT N_NLEARNPMANAGEMENT.*,T_USERS.CODENO,T_USERS.USERNAME,T_USERS.SEX,T_OFFICE.OFFICE FROM N_NLEARNPMANAGEMENT,T_USERS,T_OFFICE WHERE N_NLEARNPMANAGEMENT.USERID = T_USERS.USERID AND T_USERS.OFFICEID =T_OFFICE.OFFICEID AND ISTATE =0 ORDER BY LEARNPMANAGEMENTID DESC";
                // Unlike the other region queries this fills the DataSet through ExecuteDataset
                // rather than LoadDataset, into a table named TNINFRO.
                data.ExecuteDataset(sqlText, dataset, "TNINFRO");
                return dataset;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }
        #endregion

        public EntityList<NNlearnpmanagementData> GetAll()
        {
            return GetAll(null, null);
        }

        /// <summary>
        /// The boolean chooses what context means: true passes it as the ORDER BY expression, false
        /// passes it as a full replacement SELECT with no ordering.
        /// </summary>
        public EntityList<NNlearnpmanagementData> GetAll(bool isOrderBy, string context)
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

        public EntityList<NNlearnpmanagementData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<NNlearnpmanagementData> entities = new EntityList<NNlearnpmanagementData>();

                // An order expression gets the keyword prefixed, e.g. "AGE DESC" becomes " ORDER
                // BY AGE DESC"; null or empty adds nothing.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A caller's SQL replaces the default column list entirely and the ORDER BY suffix
                // is appended to its end, so that SQL must not already end in a clause that cannot
                // be followed by ORDER BY, and it must return all fourteen columns for GetData.
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT AGE,COMETIME,CONTACTINFO,GRADUATESCHOOL,GROUP,LEARNPMANAGEMENTID,OPERATORDATE,OPERATORID,PRACTICESPECIALTY,PRESENTUNIT,PROFESSIONCARDCODE,REMARK,RETURNTIME,USERID FROM N_NLEARNPMANAGEMENT" + orderBy : sqlText + orderBy;

                // No parameters are passed, so everything in orderBy and sqlText is placed into
                // the statement text as given.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        NNlearnpmanagementData entity = GetData(reader);
                        entities.Add(entity);
                    }
                }
                return entities;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public EntityList<NNlearnpmanagementData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }

        public EntityList<NNlearnpmanagementData> Get(string whereClause, bool isOrderBy, string context)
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
        /// Same as GetAll but with a filter: the pieces are joined as SELECT, then WHERE, then
        /// ORDER BY. For example, whereClause "AGE &gt; 30" and orderBy "COMETIME" on the default
        /// SELECT give "... FROM N_NLEARNPMANAGEMENT WHERE AGE &gt; 30 ORDER BY COMETIME".
        /// </summary>
        public EntityList<NNlearnpmanagementData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<NNlearnpmanagementData> entities = new EntityList<NNlearnpmanagementData>();

                // The WHERE keyword is added here, so callers pass only the condition; passing a
                // condition that starts with WHERE would produce it twice.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // With a custom sqlText the WHERE is appended after it, so that SQL must not
                // already contain its own WHERE clause.
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT AGE,COMETIME,CONTACTINFO,GRADUATESCHOOL,GROUP,LEARNPMANAGEMENTID,OPERATORDATE,OPERATORID,PRACTICESPECIALTY,PRESENTUNIT,PROFESSIONCARDCODE,REMARK,RETURNTIME,USERID FROM N_NLEARNPMANAGEMENT" + whereClause + orderBy : sqlText + whereClause + orderBy;

                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        NNlearnpmanagementData entity = GetData(reader);
                        entities.Add(entity);
                    }
                }
                return entities;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public NNlearnpmanagementData GetByPrimaryKey(string learnpmanagementid)
        {
            return GetByPrimaryKey(learnpmanagementid, null);
        }

        public NNlearnpmanagementData GetByPrimaryKey(string learnpmanagementid, string sqlText)
        {
            try
            {
                NNlearnpmanagementData entity = null;

                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT AGE,COMETIME,CONTACTINFO,GRADUATESCHOOL,GROUP,LEARNPMANAGEMENTID,OPERATORDATE,OPERATORID,PRACTICESPECIALTY,PRESENTUNIT,PROFESSIONCARDCODE,REMARK,RETURNTIME,USERID FROM N_NLEARNPMANAGEMENT WHERE LEARNPMANAGEMENTID=@LEARNPMANAGEMENTID" : sqlText;
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@LEARNPMANAGEMENTID", learnpmanagementid);
                using (IDataReader reader = data.ExecuteReader(sqlText, param))
                {
                    // Every returned row is mapped and the last one wins; with a unique key there
                    // is at most one row.
                    while (reader.Read())
                    {
                        entity = GetData(reader);
                    }
                }
                // Null when no row matches the key, so callers must check before using the result.
                return entity;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }




    }
}
