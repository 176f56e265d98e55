/*
 * Reads and writes rows of the T_PATIENTSTATUS_INFO table through the IDataAccess given to the
 * constructor, and maps each row to a TPatientstatusInfoData. The query methods build SQL text,
 * run it with ExecuteReader and turn each row into an entity through GetData. GetData also opens
 * its own separate data access to look up a display name for the STATUEMEDORD code. Overloads that
 * take a bool decide whether their string argument is an ORDER BY clause or replacement SQL text,
 * then forward to the three-argument forms. Every public method rethrows any failure as a
 * LogonException that carries the original message and inner exception.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using SystemFramework.NewCommon;

using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// 患者状态信息维护表操作
    /// </summary>
    public class TPatientstatusInfoDAO
    {
        /// <summary>
        /// Used by every insert, update, delete and read here; no method in this class opens or
        /// closes it, so the caller must manage its connection and any transaction.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// 带参构造函数
        /// </summary>
        /// <param name="data">access操作对象</param>
        public TPatientstatusInfoDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// 从DataReader对象中获取一个entity
        /// </summary>
        /// <param name="reader">IDataReader对象</param>
        /// <returns>EntityTPatientstatusInfoData对象</returns>
        private TPatientstatusInfoData GetData(IDataReader reader)
        {
            // Passes no callback, so the entity holds only the seven table columns plus the
            // derived IsdisplayStr and StatuemedordName.
            return this.GetData(reader, null);
        }

        /// <summary>
        /// 从DataReader对象中获取一个entity
        /// </summary>
        /// <param name="reader">IDataReader对象</param>
        /// <param name="action">委托</param>
        /// <returns>EntityTPatientstatusInfoData对象</returns>
        private TPatientstatusInfoData GetData(IDataReader reader, Action<IDataReader, TPatientstatusInfoData> action)
        {
            // Columns are read by name, so the reader must include all seven columns by these
            // names, including when the caller supplies a custom sqlText; a column holding DBNull
            // leaves its property unassigned.
            TPatientstatusInfoData entity = new TPatientstatusInfoData();

            if (reader["ISDISPLAY"] != DBNull.Value)
            {
                entity.Isdisplay = Convert.ToInt32(reader["ISDISPLAY"]);

                // Only 0 maps to 否; any other value, for example 1 or 2, maps to 是. When ISDISPLAY
                // is DBNull, neither text is set.
                if (entity.Isdisplay == 0)
                {
                    entity.IsdisplayStr = "否";
                }
                else
                {
                    entity.IsdisplayStr = "是";
                }
            }

            if (reader["OPERATORID"] != DBNull.Value)
                entity.Operatorid = reader["OPERATORID"].ToString();

            if (reader["OPERATORTIME"] != DBNull.Value)
                entity.Operatortime = Convert.ToDateTime(reader["OPERATORTIME"]);

            if (reader["STATUEMEDORD"] != DBNull.Value)
                entity.Statuemedord = reader["STATUEMEDORD"].ToString();

            if (reader["STATUSID"] != DBNull.Value)
                entity.Statusid = reader["STATUSID"].ToString();

            if (reader["STATUSNAME"] != DBNull.Value)
                entity.Statusname = reader["STATUSNAME"].ToString();

            if (reader["STATUSTYPE"] != DBNull.Value)
                entity.Statustype = reader["STATUSTYPE"].ToString();

            // When the code differs from the empty string, its name is looked up on a fresh data
            // access from the factory, separate from this.data, which is opened and closed for
            // this one row. Fifty mapped rows with codes therefore open and close fifty accesses.
            if (entity.Statuemedord != "")
            {
                IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
                dataAccess.Open();
                try
                {
                    DoctorAdviceGlossaryDAO dao = new DoctorAdviceGlossaryDAO(dataAccess);

                    entity.StatuemedordName = dao.GetGLOSSARY(entity.Statuemedord);

                }
                catch (System.Exception e)
                {
                    throw new LogonException(e.Message, e);
                }
                finally
                {
                    // Closing in finally releases the per-row access even when the lookup throws.
                    dataAccess.Close();
                }

            }

            // The optional callback runs after all standard columns and the looked-up name are
            // set, so it can read extra columns from the same reader or overwrite values; every
            // call within this class passes null.
            if (action != null)
            {
                action(reader, entity);
            }

            // Called after every assignment, including any made by the callback, so AcceptChange
            // acts on the fully loaded entity.
            entity.AcceptChange();

            return entity;
        }

        /// <summary>
        /// 插入操作
        /// </summary>
        /// <param name="entity">EntityTPatientstatusInfoData对象</param>
        /// <returns>int</returns>
        public int Insert(TPatientstatusInfoData entity)
        {
            try
            {
                // STATUSID is taken from the entity and is not generated here, so the caller must
                // set the key before inserting.
                string strSql = @"INSERT INTO T_PATIENTSTATUS_INFO (ISDISPLAY,OPERATORID,OPERATORTIME,STATUEMEDORD,STATUSID,STATUSNAME,STATUSTYPE) VALUES (@ISDISPLAY,@OPERATORID,@OPERATORTIME,@STATUEMEDORD,@STATUSID,@STATUSNAME,@STATUSTYPE)";
                QueryParameterCollection queryParams = new QueryParameterCollection();

                queryParams.Add("@ISDISPLAY", entity.Isdisplay);
                queryParams.Add("@OPERATORID", entity.Operatorid);
                queryParams.Add("@OPERATORTIME", entity.Operatortime);
                queryParams.Add("@STATUEMEDORD", entity.Statuemedord);
                queryParams.Add("@STATUSID", entity.Statusid);
                queryParams.Add("@STATUSNAME", entity.Statusname);
                queryParams.Add("@STATUSTYPE", entity.Statustype);
                return data.ExecuteNonQuery(strSql, queryParams);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新操作
        /// </summary>
        /// <param name="entity">EntityTPatientstatusInfoData对象</param>
        /// <returns>int</returns>
        public int Update(TPatientstatusInfoData entity)
        {
            try
            {
                // STATUSID is used only as the match key and is never itself changed, so this
                // method cannot move a record to a new id; every other column is overwritten with
                // the entity's current values, including ones the caller left unset.
                string strSql = @"UPDATE T_PATIENTSTATUS_INFO SET ISDISPLAY=@ISDISPLAY,OPERATORID=@OPERATORID,OPERATORTIME=@OPERATORTIME,STATUEMEDORD=@STATUEMEDORD,STATUSNAME=@STATUSNAME,STATUSTYPE=@STATUSTYPE WHERE STATUSID=@STATUSID";
                QueryParameterCollection queryParams = new QueryParameterCollection();

                queryParams.Add("@ISDISPLAY", entity.Isdisplay);
                queryParams.Add("@OPERATORID", entity.Operatorid);
                queryParams.Add("@OPERATORTIME", entity.Operatortime);
                queryParams.Add("@STATUEMEDORD", entity.Statuemedord);
                queryParams.Add("@STATUSNAME", entity.Statusname);
                queryParams.Add("@STATUSTYPE", entity.Statustype);
                queryParams.Add("@STATUSID", entity.Statusid);
                return data.ExecuteNonQuery(strSql, queryParams);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除操作
        /// </summary>
        /// <param name="statusid">STATUSID</param>
        /// <returns>int</returns>
        public int Delete(string statusid)
        {
            try
            {
                // Removes rows by STATUSID alone and touches no other table.
                string strSql = @"DELETE FROM T_PATIENTSTATUS_INFO WHERE STATUSID=@STATUSID";
                QueryParameterCollection queryParams = new QueryParameterCollection();
                queryParams.Add("@STATUSID",statusid);
                return data.ExecuteNonQuery(strSql, queryParams);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获得全部记录
        /// </summary>
        /// <returns>EntityList列表</returns>
        public EntityList<TPatientstatusInfoData> GetAll()
        {
            return this.GetAll(null, null);
        }

        /// <summary>
        /// 获得全部记录
        /// </summary>
        /// <param name="isOrderBy">是否需要排序，如果是则为真</param>
        /// <param name="context">如果需要排序，即isOrderBy为真，为orderBy字句，否则为sqlText</param>
        /// <returns>EntityList列表</returns>
        public EntityList<TPatientstatusInfoData> GetAll(bool isOrderBy, string context)
        {
            // Routes the single string to one slot of the three-argument form: GetAll(true,
            // "STATUSNAME") sorts the default query, while GetAll(false, text) runs text as the
            // whole query.
            if (isOrderBy)
                return this.GetAll(context, null);
            else
                return this.GetAll(null, context);
        }

        /// <summary>
        /// 获得全部记录
        /// </summary>
        /// <param name="orderBy">OrderBy子句</param>
        /// <param name="sqlText">SqlText语句</param>
        /// <returns>EntityList列表</returns>
        public EntityList<TPatientstatusInfoData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<TPatientstatusInfoData> coll = new EntityList<TPatientstatusInfoData>();
                // Each clause is prefixed only when non-empty, so a null or empty argument adds
                // nothing. Example: orderBy "STATUSID DESC" with no sqlText gives the fixed SELECT
                // followed by " ORDER BY STATUSID DESC"; when sqlText is supplied, the same suffix
                // is appended to that text instead.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ISDISPLAY,OPERATORID,OPERATORTIME,STATUEMEDORD,STATUSID,STATUSNAME,STATUSTYPE FROM T_PATIENTSTATUS_INFO" + orderBy : sqlText + orderBy;

                // Rows are mapped while the reader is still open, and each mapping may open its
                // own lookup access; the using block disposes the reader even when mapping throws.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        TPatientstatusInfoData entity = GetData(reader);
                        coll.Add(entity);
                    }
                }
                return coll;
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据条件取记录
        /// </summary>
        /// <param name="whereClause">whereClause子句</param>
        /// <returns>EntityList列表</returns>
        public EntityList<TPatientstatusInfoData> Get(string whereClause)
        {
            return this.Get(whereClause, null, null);
        }

        /// <summary>
        /// 根据条件取记录
        /// </summary>
        /// <param name="whereClause">whereClause子句</param>
        /// <param name="isOrderBy">是否需要排序，如果是则为真</param>
        /// <param name="context">如果需要排序，即isOrderBy为真，为orderBy字句，否则为sqlText</param>
        /// <returns>EntityList列表</returns>
        public EntityList<TPatientstatusInfoData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same routing as the GetAll overload; whereClause is passed through unchanged in both
            // branches.
            if (isOrderBy)
                return this.Get(whereClause, context, null);
            else
                return this.Get(whereClause, null, context);
        }

        /// <summary>
        /// 根据条件取记录
        /// </summary>
        /// <param name="whereClause">whereClause子句</param>
        /// <param name="orderBy">OrderBy子句</param>
        /// <param name="sqlText">SqlText语句</param>
        /// <returns>EntityList列表</returns>
        public EntityList<TPatientstatusInfoData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<TPatientstatusInfoData> coll = new EntityList<TPatientstatusInfoData>();
                // The WHERE and ORDER BY parts are appended after whichever SQL text is used, so a
                // custom sqlText must end at a point where WHERE can follow. Example: whereClause
                // "STATUSTYPE='1'" and orderBy "STATUSNAME" give the fixed SELECT plus " WHERE
                // STATUSTYPE='1' ORDER BY STATUSNAME".
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ISDISPLAY,OPERATORID,OPERATORTIME,STATUEMEDORD,STATUSID,STATUSNAME,STATUSTYPE FROM T_PATIENTSTATUS_INFO" + whereClause + orderBy : sqlText + whereClause + orderBy;

                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        TPatientstatusInfoData entity = GetData(reader);
                        coll.Add(entity);
                    }
                }
                return coll;
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据主键获得记录
        /// </summary>
        /// <param name="statusid">STATUSID</param>
        /// <returns>TPatientstatusInfoData</returns>
        public TPatientstatusInfoData GetByPrimaryKey(string statusid)
        {
            return this.GetByPrimaryKey(statusid, null);
        }

        /// <summary>
        /// 根据主键获得记录
        /// </summary>
        /// <param name="statusid">STATUSNAME</param>
        /// <param name="sqlText">SqlText语句</param>
        /// <returns>TPatientstatusInfoData</returns>
        public TPatientstatusInfoData GetByPrimaryKey(string statusid, string sqlText)
        {
            try
            {
                TPatientstatusInfoData entity = null;
                // A custom sqlText replaces the default query entirely and must refer to the key
                // as @STATUSID, because that is the only parameter bound.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ISDISPLAY,OPERATORID,OPERATORTIME,STATUEMEDORD,STATUSID,STATUSNAME,STATUSTYPE FROM T_PATIENTSTATUS_INFO WHERE STATUSNAME=@STATUSID" : sqlText;
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@STATUSID", statusid);

                using (IDataReader reader = data.ExecuteReader(sqlText, parameters))
                {
                    // When several rows match, each one overwrites the previous, so the last row
                    // read is returned; when none match, the result stays null.
                    while (reader.Read())
                    {
                        entity = GetData(reader);
                    }
                }
                return entity;
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }
}
