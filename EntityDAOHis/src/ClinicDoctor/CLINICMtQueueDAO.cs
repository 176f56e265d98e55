/*
 * Maps the CLINIC_MT_QUEUE table to CLINICMtQueueData objects through the injected IDataAccess.
 * Writes take one entity and return the affected-row count without checking it, so the caller must
 * check it. Reads build SQL text, run it through a data reader and turn each row into an entity
 * with GetData, so any custom SQL passed in must return the PRIORITY, QUEUEID, QUEUENO and
 * RESERVEID columns. The overloads that take a bool decide whether their string becomes ORDER BY
 * text or a replacement SELECT, then call the string overloads. Failures are rethrown as
 * LogonException carrying the original message.
 */
using System;
using EntityData.His.ClinicDoctor;
using Sylatro.Data;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using System.Data;

namespace EntityDAO.His.ClinicDoctor
{
    public class CLINICMtQueueDAO
    {
        private IDataAccess data;

        public CLINICMtQueueDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region Private methods

        private CLINICMtQueueData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }

        /// <summary>
        /// Copies each of the four columns only when it is not DBNull, so a NULL column leaves the
        /// entity's default value. The optional action runs after the standard columns and before
        /// AcceptChange, so it can fill extra fields from the same reader row and have them
        /// accepted together with the rest.
        /// </summary>
        private CLINICMtQueueData GetData(IDataReader reader, Action<IDataReader, CLINICMtQueueData> action)
        {
            CLINICMtQueueData entity = new CLINICMtQueueData();

            if (reader["PRIORITY"] != DBNull.Value) entity.Priority = Convert.ToInt32(reader["PRIORITY"]);
            if (reader["QUEUEID"] != DBNull.Value) entity.Queueid = reader["QUEUEID"].ToString();
            if (reader["QUEUENO"] != DBNull.Value) entity.Queueno = Convert.ToInt32(reader["QUEUENO"]);
            if (reader["RESERVEID"] != DBNull.Value) entity.Reserveid = reader["RESERVEID"].ToString();

            if (action != null) action(reader, entity);

            entity.AcceptChange();

            return entity;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="entity">领域对象</param>
        public int Insert(CLINICMtQueueData entity)
        {
            try
            {
                // QUEUEDATE is written here, but GetData never reads it back, so loaded entities
                // keep whatever QueueDate their constructor gives.
                string sql = "INSERT INTO CLINIC_MT_QUEUE (PRIORITY,QUEUEID,QUEUENO,RESERVEID,QUEUEDATE) VALUES (@PRIORITY,@QUEUEID,@QUEUENO,@RESERVEID,@QUEUEDATE)";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@PRIORITY", entity.Priority);
                parameters.Add("@QUEUEID", entity.Queueid);
                parameters.Add("@QUEUENO", entity.Queueno);
                parameters.Add("@RESERVEID", entity.Reserveid);
                parameters.Add("@QUEUEDATE", entity.QueueDate);

                return this.data.ExecuteNonQuery(sql, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="entity">领域对象</param>
        public int Update(CLINICMtQueueData entity)
        {
            try
            {
                // Matches on QUEUEID and leaves QUEUEDATE untouched. A return of 0 means no row
                // had that QUEUEID.
                string sql = "UPDATE CLINIC_MT_QUEUE SET PRIORITY=@PRIORITY,QUEUENO=@QUEUENO,RESERVEID=@RESERVEID WHERE QUEUEID=@QUEUEID";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@PRIORITY", entity.Priority);
                parameters.Add("@QUEUENO", entity.Queueno);
                parameters.Add("@RESERVEID", entity.Reserveid);
                parameters.Add("@QUEUEID", entity.Queueid);

                return this.data.ExecuteNonQuery(sql, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        public int Delete(string queueid)
        {
            try
            {
                string sql = "DELETE FROM CLINIC_MT_QUEUE WHERE QUEUEID=@QUEUEID";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@QUEUEID", queueid);

                return this.data.ExecuteNonQuery(sql, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Removes rows by RESERVEID instead of QUEUEID, so every queue row linked to that
        /// reservation is deleted and the return value can be above 1.
        /// </summary>
        public int MyDelete(string reserveid)
        {
            try
            {
                string sql = "DELETE FROM CLINIC_MT_QUEUE WHERE RESERVEID=@RESERVEID";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@RESERVEID", reserveid);

                return this.data.ExecuteNonQuery(sql, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取所有数据
        /// </summary>
        public EntityList<CLINICMtQueueData> GetAll()
        {
            return GetAll(null, null);
        }

        /// <summary>
        /// 获取所有数据
        /// </summary>
        public EntityList<CLINICMtQueueData> GetAll(bool isOrderBy, string context)
        {
            // For example, GetAll(true, "QUEUENO") becomes GetAll("QUEUENO", null) and sorts the
            // default SELECT. GetAll(false, sql) runs sql unsorted.
            if (isOrderBy == true)
                return GetAll(context, null);
            else
                return GetAll(null, context);
        }

        /// <summary>
        /// 获取所有数据
        /// </summary>
        public EntityList<CLINICMtQueueData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<CLINICMtQueueData> entityList = new EntityList<CLINICMtQueueData>();

                // Both strings are pasted into the SQL as given. orderBy is a column list such as
                // "QUEUENO DESC", and sqlText must be a complete SELECT with no ORDER BY of its
                // own.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT PRIORITY,QUEUEID,QUEUENO,RESERVEID FROM CLINIC_MT_QUEUE" + orderBy : sqlText + orderBy;

                using (IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        CLINICMtQueueData hospAreaData = GetData(reader);
                        entityList.Add(hospAreaData);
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
        /// 根据where子句获取领域对象
        /// </summary>
        /// <param name="whereClause">where子句</param>
        /// <returns>领域对象</returns>
        public EntityList<CLINICMtQueueData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// 根据where子句获取领域对象
        /// </summary>
        /// <param name="whereClause">where子句</param>
        /// <returns>领域对象</returns>
        public EntityList<CLINICMtQueueData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy == true)
                return Get(whereClause, context, null);
            else
                return Get(whereClause, null, context);
        }

        /// <summary>
        /// 根据where子句获取领域对象
        /// </summary>
        /// <param name="whereClause">where子句</param>
        /// <returns>领域对象</returns>
        public EntityList<CLINICMtQueueData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<CLINICMtQueueData> entityList = new EntityList<CLINICMtQueueData>();

                // Trace: Get("PRIORITY=1", "QUEUENO", null) builds SELECT
                // PRIORITY,QUEUEID,QUEUENO,RESERVEID FROM CLINIC_MT_QUEUE WHERE PRIORITY=1 ORDER
                // BY QUEUENO. A custom sqlText also gets the WHERE and ORDER BY appended, so it
                // must end at a point where a WHERE clause can follow.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT PRIORITY,QUEUEID,QUEUENO,RESERVEID FROM CLINIC_MT_QUEUE" + whereClause + orderBy : sqlText + whereClause + orderBy;

                using (IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        CLINICMtQueueData hospAreaData = GetData(reader);
                        entityList.Add(hospAreaData);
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
        /// 通过主键获取领域对象
        /// </summary>
        /// <param name="queueid">主键值</param>
        public CLINICMtQueueData GetByPrimaryKey(string queueid)
        {
            return GetByPrimaryKey(queueid, null);
        }

        /// <summary>
        /// 通过主键获取领域对象
        /// </summary>
        /// <param name="queueid">主键值</param>
        public CLINICMtQueueData GetByPrimaryKey(string queueid, string sqlText)
        {
            try
            {
                // This local shadows the data field, so the query has to go through this.data.
                CLINICMtQueueData data = null;

                // @QUEUEID is always bound, so a replacement sqlText has to use that parameter
                // name.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT PRIORITY,QUEUEID,QUEUENO,RESERVEID FROM CLINIC_MT_QUEUE WHERE QUEUEID=@QUEUEID" : sqlText;
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@QUEUEID", queueid);
                using (IDataReader reader = this.data.ExecuteReader(sqlText, parameters))
                {
                    // If several rows share the QUEUEID, each one overwrites the previous one and
                    // the final row read is returned. No matching row gives null.
                    while (reader.Read())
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

        /// <summary>
        /// 获取挂号的最大序号
        /// </summary>
        /// <param name="strDate">日期</param>
        public string GetMaxQueueNoByOfiiceIDAndExamineName(string strOfficeID, string strExamineName, string strDate)
        {
            try
            {
                DataSet ChilData = new DataSet();
                string MaxQueueNo = "0";
                // The window runs from the parsed strDate to 23:59:59 of the same day. The date is
                // turned into short-date text and parsed back, and both steps use the current
                // culture. A strDate that holds a time of day starts the window at that time
                // rather than at midnight.
                DateTime dataTimeToday = Convert.ToDateTime(Convert.ToDateTime(strDate).ToShortDateString() + " 23:59:59");
                DateTime dataTimeFrom = Convert.ToDateTime(strDate);
                // Only queue rows whose reservation has the given OFFICEID and EXAMINENAME count.
                // QUEUENO is cast to int, so the maximum is compared numerically rather than in
                // text order.
                string sRet = " SELECT MAX(cast(QUEUENO as int )) FROM CLINIC_MT_QUEUE " +
                              " WHERE QUEUEDATE BETWEEN :startTime AND :endTime " +
                              " AND RESERVEID IN " +
                              " (SELECT RESERVEID FROM CLINIC_MT_RESERVE WHERE OFFICEID=:OfficeID AND EXAMINENAME=:ExamineName) ";
                // The colon-prefixed names here must match the placeholders in sRet above.
                QueryParameterCollection parameter = new QueryParameterCollection(4);
                parameter.Add(":startTime", dataTimeFrom);
                parameter.Add(":endTime", dataTimeToday);
                parameter.Add(":OfficeID", strOfficeID);
                parameter.Add(":ExamineName", strExamineName);

                data.ExecuteDataset(sRet, parameter, ChilData);

                // MAX over no rows still returns one row, and its value is DBNull rather than
                // null, so this test passes. DBNull.ToString() gives an empty string, which the
                // next check turns into "0". With matching rows holding 3 and 12, the result is
                // "12".
                if (ChilData.Tables[0].Rows[0][0] != null)
                {
                    MaxQueueNo = ChilData.Tables[0].Rows[0][0].ToString();
                    if (MaxQueueNo == "")
                    {
                        MaxQueueNo = "0";
                    }
                }
                return MaxQueueNo;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Follows the same pattern as GetByPrimaryKey but is keyed on RESERVEID. When one
        /// reservation has several queue rows, the last row read wins, and null means there were
        /// none.
        /// </summary>
        public CLINICMtQueueData GetByReserveID(string strReserveID)
        {
            try
            {
                CLINICMtQueueData data = null;

                string sqlText = "SELECT PRIORITY,QUEUEID,QUEUENO,RESERVEID FROM CLINIC_MT_QUEUE WHERE RESERVEID=@RESERVEID";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@RESERVEID", strReserveID);
                using (IDataReader reader = this.data.ExecuteReader(sqlText, parameters))
                {
                    while (reader.Read())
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

        #endregion
    }
}
