/*
 * Maps rows of T_PATIENTSTATUS_RECORD to TPatientstatusRecordData entities and back through an
 * injected IDataAccess. Insert, Update and Delete bind entity fields to named parameters and
 * return the affected-row count. The GetAll and Get overloads assemble SQL from optional raw
 * WHERE, ORDER BY and replacement query text, then stream rows through GetData into an EntityList.
 * The single-entity lookups keep only the last row read and return null when nothing matches.
 * Every public method rewraps failures in LogonException.
 */
using System;
using System.Data;
using EntityData.His.Common;
using SystemFramework.NewCommon;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Common
{
    public class TPatientstatusRecordDAO
    {
        private IDataAccess data;
        public TPatientstatusRecordDAO(IDataAccess data)
        {
            this.data = data;
        }

        private TPatientstatusRecordData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }

        /// <summary>
        /// Each column is read by name, so any custom query fed through here must return all six
        /// columns or the reader throws. A DBNull column leaves the entity's default value in
        /// place.
        /// </summary>
        private TPatientstatusRecordData GetData(IDataReader reader, Action<IDataReader, TPatientstatusRecordData> action)
        {
            TPatientstatusRecordData entity = new TPatientstatusRecordData();
            #region copy data from database into entity
            if (reader["INHOSTIMES"] != System.DBNull.Value) { entity.Inhostimes = Convert.ToInt32(reader["INHOSTIMES"]); }
            if (reader["INHOSID"] != System.DBNull.Value) { entity.Inhosid = reader["INHOSID"].ToString(); }
            if (reader["OPERATORID"] != System.DBNull.Value) { entity.Operatorid = reader["OPERATORID"].ToString(); }
            if (reader["OPERATORTIME"] != System.DBNull.Value) { entity.Operatortime = Convert.ToDateTime(reader["OPERATORTIME"]); }
            if (reader["STATUSCONTENT"] != System.DBNull.Value) { entity.Statuscontent = reader["STATUSCONTENT"].ToString(); }
            if (reader["STATUSID"] != System.DBNull.Value) { entity.Statusid = reader["STATUSID"].ToString(); }
            #endregion
            // The optional action runs after the standard columns are copied and before
            // AcceptChange, so fields it sets are already in place when the entity accepts its
            // state.
            if (action != null)
            {
                // extension way
                action(reader, entity);
            }
            entity.AcceptChange();
            return entity;
        }

        /// <summary>
        /// Writes all six fields, including STATUSID, and returns the number of rows inserted.
        /// </summary>
        public int Insert(TPatientstatusRecordData entity)
        {
            try
            {
                const string _SQL = @"INSERT INTO T_PATIENTSTATUS_RECORD (INHOSTIMES,INHOSID,OPERATORID,OPERATORTIME,STATUSCONTENT,STATUSID) VALUES (@INHOSTIMES,@INHOSID,@OPERATORID,@OPERATORTIME,@STATUSCONTENT,@STATUSID)";

                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@INHOSTIMES", entity.Inhostimes);
                parameters.Add("@INHOSID", entity.Inhosid);
                parameters.Add("@OPERATORID", entity.Operatorid);
                parameters.Add("@OPERATORTIME", entity.Operatortime);
                parameters.Add("@STATUSCONTENT", entity.Statuscontent);
                parameters.Add("@STATUSID", entity.Statusid);

                return data.ExecuteNonQuery(_SQL, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Matches on STATUSID and overwrites the other five columns; a return value of 0 means no
        /// record has that STATUSID.
        /// </summary>
        public int Update(TPatientstatusRecordData entity)
        {
            try
            { 
                const string _SQL = @"UPDATE T_PATIENTSTATUS_RECORD SET INHOSTIMES=@INHOSTIMES,INHOSID=@INHOSID,OPERATORID=@OPERATORID,OPERATORTIME=@OPERATORTIME,STATUSCONTENT=@STATUSCONTENT WHERE STATUSID=@STATUSID";

                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@INHOSTIMES", entity.Inhostimes);
                parameters.Add("@INHOSID", entity.Inhosid);
                parameters.Add("@OPERATORID", entity.Operatorid);
                parameters.Add("@OPERATORTIME", entity.Operatortime);
                parameters.Add("@STATUSCONTENT", entity.Statuscontent);
                parameters.Add("@STATUSID", entity.Statusid);
                return data.ExecuteNonQuery(_SQL, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns the number of rows removed, which is 0 when the STATUSID is unknown.
        /// </summary>
        public int Delete(string statusid)
        {
            try
            {
                const string _SQL = @"DELETE FROM T_PATIENTSTATUS_RECORD WHERE STATUSID=@STATUSID";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@STATUSID", statusid);
                return data.ExecuteNonQuery(_SQL, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<TPatientstatusRecordData> GetAll() 
        { 
            return GetAll(null, null); 
        }

        /// <summary>
        /// The single context string means ORDER BY text when isOrderBy is true and a complete
        /// replacement query when it is false.
        /// </summary>
        public EntityList<TPatientstatusRecordData> GetAll(bool isOrderBy, string context) 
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

        public EntityList<TPatientstatusRecordData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<TPatientstatusRecordData> list = new EntityList<TPatientstatusRecordData>();
                // For example, orderBy "OPERATORTIME DESC" becomes " ORDER BY OPERATORTIME DESC"
                // and is appended after the default SELECT. The text is inserted as given, not
                // parameterised.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A caller-supplied sqlText replaces the default SELECT but still has the ORDER BY
                // appended to it.
                sqlText = string.IsNullOrEmpty(sqlText) ?@"SELECT INHOSTIMES,INHOSID,OPERATORID,OPERATORTIME,STATUSCONTENT,STATUSID FROM T_PATIENTSTATUS_RECORD" + orderBy : sqlText + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        // copy data from database into entity 
                        TPatientstatusRecordData entity = GetData(reader);
                        list.Add(entity);
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<TPatientstatusRecordData> Get(string whereClause) 
        { 
            return Get(whereClause, null, null); 
        }

        /// <summary>
        /// As with GetAll, context becomes ORDER BY text when isOrderBy is true and a replacement
        /// query otherwise; whereClause is used in both cases.
        /// </summary>
        public EntityList<TPatientstatusRecordData> Get(string whereClause, bool isOrderBy, string context) 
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

        public EntityList<TPatientstatusRecordData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<TPatientstatusRecordData> list = new EntityList<TPatientstatusRecordData>();
                // The clause is raw SQL, for example "INHOSID='X'" becomes " WHERE INHOSID='X'".
                // With a custom sqlText the WHERE is still appended, so that text must not already
                // end in its own WHERE or ORDER BY.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ?@"SELECT INHOSTIMES,INHOSID,OPERATORID,OPERATORTIME,STATUSCONTENT,STATUSID FROM T_PATIENTSTATUS_RECORD" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        // copy data from database into entity 
                        TPatientstatusRecordData entity = GetData(reader);
                        list.Add(entity);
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
        /// Uses the default query, which filters on the argument as INHOSID together with the
        /// '明日出院' status.
        /// </summary>
        public TPatientstatusRecordData GetByPrimaryKey(string statusid)
        {
            return GetByPrimaryKey(statusid, null);
        }

        public TPatientstatusRecordData GetByPrimaryKey(string INHOSID, string sqlText)
        {
            try
            {
                TPatientstatusRecordData entity = null;
                // A caller-supplied query replaces the whole statement but still receives @INHOSID
                // as its only bound parameter.
                sqlText = string.IsNullOrEmpty(sqlText) ?@"SELECT INHOSTIMES,INHOSID,OPERATORID,OPERATORTIME,STATUSCONTENT,STATUSID FROM T_PATIENTSTATUS_RECORD WHERE INHOSID=@INHOSID AND STATUSCONTENT='明日出院'" : sqlText;
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@INHOSID", INHOSID);
                using (IDataReader reader = data.ExecuteReader(sqlText, parameters))
                {
                    // Every row is read, but each one overwrites the last, so the result is the
                    // final row returned; with no rows the method returns null.
                    while (reader.Read())
                    {
                        // copy data from database into entity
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
        /// 获取住院患者状态转移记录
        /// </summary>
        /// <param name="INHOSID"></param>
        /// <param name="INHOSTIMES"></param>
        /// <returns></returns>
        public EntityList<TPatientstatusRecordData> GetListByPrimaryKey(string INHOSID, string INHOSTIMES)
        {
            try
            {
                EntityList<TPatientstatusRecordData> entity = new EntityList<TPatientstatusRecordData>();
                // Returns all status records for one admission, identified by the INHOSID and
                // INHOSTIMES pair.
                string sqlText = @"SELECT INHOSTIMES,INHOSID,OPERATORID,OPERATORTIME,STATUSCONTENT,STATUSID FROM T_PATIENTSTATUS_RECORD WHERE INHOSID=@INHOSID AND INHOSTIMES=:INHOSTIMES";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@INHOSID", INHOSID);
                // INHOSTIMES arrives as text and is converted to Int32 here: a non-numeric value
                // throws a FormatException, wrapped below, and a null string becomes 0.
                parameters.Add("@INHOSTIMES", Convert.ToInt32(INHOSTIMES));
                using (IDataReader reader = data.ExecuteReader(sqlText, parameters))
                {
                    while (reader.Read())
                    {
                        // copy data from database into entity
                        TPatientstatusRecordData entityn = GetData(reader);
                        entity.Add(entityn);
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
        /// 通过INHOSID,STATUSCONTENT,OPERATORTIME获取数据
        /// </summary>
        /// <param name="INHOSID">登记号</param>
        /// <param name="STATUSCONTENT">状态名称：明日出院</param>
        /// <param name="OPERATORTIME">转移时间，就是日期格式</param>
        /// <returns></returns>
        public TPatientstatusRecordData GetByPrimaryKeySTATUSCONTENT(string INHOSID,string STATUSCONTENT, string OPERATORTIME)
        {
            try
            {
                TPatientstatusRecordData entity = null;
                // SELECT * works with GetData only because the table's columns include all six
                // that GetData reads.
                string sqlText = @"SELECT * FROM T_PATIENTSTATUS_RECORD WHERE INHOSID=@INHOSID AND STATUSCONTENT=:STATUSCONTENT AND OPERATORTIME>=:STATIME AND OPERATORTIME<:ENDTIME";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@INHOSID", INHOSID);
                parameters.Add("@STATUSCONTENT", STATUSCONTENT);
                // The window runs from the parsed time to exactly one day later. For a midnight
                // value it covers that whole calendar day; for 14:00 it runs from 14:00 to 14:00
                // the next day.
                parameters.Add("@STATIME", Convert.ToDateTime(OPERATORTIME));
                parameters.Add("@ENDTIME", Convert.ToDateTime(OPERATORTIME).AddDays(1));
                using (IDataReader reader = data.ExecuteReader(sqlText, parameters))
                {
                    while (reader.Read())
                    {
                        // copy data from database into entity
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

    }
}
