/*
 * Maps rows of the E_NEWPADQUALITYCTRL_RECORD table to ENewpadqualityctrlRecordData objects and
 * back, running all SQL through one injected IDataAccess. Insert, Update and Delete send
 * parameterized statements keyed on QRECORDID. GetAll, Get and GetByPrimaryKey build a SELECT,
 * read it with an IDataReader, and turn each row into an entity through the shared GetData mapper.
 * The bool-plus-context and shorter overloads only pick which string argument to fill and then
 * forward to the full versions. Every method that runs SQL rethrows any exception as a
 * LogonException that keeps the original message and inner exception.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using EntityData.His.ErpPad;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;

namespace EntityDAO.His.ErpPad
{
    /// <summary>
    /// [表]护理质控记录（平板）
    ///		[E_NEWPADQUALITYCTRL_RECORD]数据访问层。
    /// </summary>
    public class ENewpadqualityctrlRecordDAO
    {
        /// <summary>
        /// Shared by every method; the constructor stores it without a null check, so a null here
        /// only fails at the first query.
        /// </summary>
        private IDataAccess data;
        public ENewpadqualityctrlRecordDAO(IDataAccess data)
        {
            this.data=data;
        }

        /// <summary>
        ///  根据当前SqlDataReader的值，实例化ENewpadqualityctrlRecordData。
        /// </summary>
        private ENewpadqualityctrlRecordData GetData(IDataReader reader)
        {
            // Forwards with no callback, so only the ten standard columns are mapped.
            return GetData(reader, null);
        }

        /// <summary>
        /// Builds a new entity from the reader's current row; each column is copied only when it is
        /// not DBNull, so NULL columns leave the property at whatever value a new
        /// ENewpadqualityctrlRecordData holds.
        /// </summary>
        private ENewpadqualityctrlRecordData GetData(IDataReader reader, Action<IDataReader, ENewpadqualityctrlRecordData> action)
        {
            ENewpadqualityctrlRecordData data = new ENewpadqualityctrlRecordData();

            if (reader["QRECORDID"] != System.DBNull.Value)
                data.Qrecordid=reader["QRECORDID"].ToString();
            if (reader["INHOSID"] != System.DBNull.Value)
                data.Inhosid=reader["INHOSID"].ToString();
            if (reader["CURRENTINHOSMARK"] != System.DBNull.Value)
                data.Currentinhosmark=Convert.ToInt32(reader["CURRENTINHOSMARK"]);
            // CHARGEDOCTORID is the only column read after a DataRecordColumns.HasColumn check;
            // every other column is indexed directly, so custom sqlText passed to the query
            // methods is expected to select them.
            if (DataRecordColumns.HasColumn(reader, "CHARGEDOCTORID") && reader["CHARGEDOCTORID"] != System.DBNull.Value)
                data.Chargedoctorid=reader["CHARGEDOCTORID"].ToString();
            if (reader["CHECKESTATUS"] != System.DBNull.Value)
                data.Checkestatus=Convert.ToInt32(reader["CHECKESTATUS"]);
            if (reader["DIAGNOSEID"] != System.DBNull.Value)
                data.Diagnoseid=reader["DIAGNOSEID"].ToString();
            if (reader["ENTERHOSOFFICEID"] != System.DBNull.Value)
                data.Enterhosofficeid=reader["ENTERHOSOFFICEID"].ToString();
            if (reader["INHOSOFFICEID"] != System.DBNull.Value)
                data.Inhosofficeid=reader["INHOSOFFICEID"].ToString();
            if (reader["INHOSTIMES"] != System.DBNull.Value)
                data.Inhostimes=Convert.ToInt32(reader["INHOSTIMES"]);
            if (reader["VISITTIMES"] != System.DBNull.Value)
                data.Visittimes=Convert.ToInt32(reader["VISITTIMES"]);
            // The optional callback runs after the standard columns are copied, so it sees a
            // filled entity and can override or add values before AcceptChange.
            if (action != null)
                action(reader, data);
            // Called last, after both the column copies and the callback have set properties.
            data.AcceptChange();
            return data;
        }

        /// <summary>
        /// 对实体对象ENewpadqualityctrlRecordData进行插入操作。
        /// <param name="entity">要操作的实体对象。</param>
        /// 属性Qrecordid不允许为null。
        /// </summary>
        public int Insert(ENewpadqualityctrlRecordData entity)
        {
            try
            {
                // All ten columns are written; null properties are handed to
                // QueryParameterCollection unchanged.
                string strSql=@"INSERT INTO E_NEWPADQUALITYCTRL_RECORD (QRECORDID,INHOSID,CURRENTINHOSMARK,CHARGEDOCTORID,CHECKESTATUS,DIAGNOSEID,ENTERHOSOFFICEID,INHOSOFFICEID,INHOSTIMES,VISITTIMES) VALUES (@QRECORDID,@INHOSID,@CURRENTINHOSMARK,@CHARGEDOCTORID,@CHECKESTATUS,@DIAGNOSEID,@ENTERHOSOFFICEID,@INHOSOFFICEID,@INHOSTIMES,@VISITTIMES)";

                QueryParameterCollection paras = new QueryParameterCollection();
                        paras.Add("@QRECORDID", entity.Qrecordid);
                        paras.Add("@INHOSID", entity.Inhosid);
                        paras.Add("@CURRENTINHOSMARK", entity.Currentinhosmark);
                        paras.Add("@CHARGEDOCTORID", entity.Chargedoctorid);
                        paras.Add("@CHECKESTATUS", entity.Checkestatus);
                        paras.Add("@DIAGNOSEID", entity.Diagnoseid);
                        paras.Add("@ENTERHOSOFFICEID", entity.Enterhosofficeid);
                        paras.Add("@INHOSOFFICEID", entity.Inhosofficeid);
                        paras.Add("@INHOSTIMES", entity.Inhostimes);
                        paras.Add("@VISITTIMES", entity.Visittimes);

                // Returns the int that data.ExecuteNonQuery reports for the statement.
                return data.ExecuteNonQuery(strSql, paras);
            }
            catch(Exception error)
            {
                // Same wrapping pattern as every data method here, so callers catch LogonException
                // instead of the provider's exception type.
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 对实体对象ENewpadqualityctrlRecordData进行更新操作。
        /// <param name="entity">要操作的实体对象。</param>
        /// 属性Qrecordid不允许为null。
        /// </summary>
        public int Update(ENewpadqualityctrlRecordData entity)
        {
            try
            {
                // QRECORDID is only in the WHERE clause and never in SET, so Update cannot change
                // a record's key; a key that matches no row updates nothing and raises no error
                // here.
                string strSql=@"UPDATE E_NEWPADQUALITYCTRL_RECORD SET INHOSID=@INHOSID,CURRENTINHOSMARK=@CURRENTINHOSMARK,CHARGEDOCTORID=@CHARGEDOCTORID,CHECKESTATUS=@CHECKESTATUS,DIAGNOSEID=@DIAGNOSEID,ENTERHOSOFFICEID=@ENTERHOSOFFICEID,INHOSOFFICEID=@INHOSOFFICEID,INHOSTIMES=@INHOSTIMES,VISITTIMES=@VISITTIMES WHERE QRECORDID=@QRECORDID";

                QueryParameterCollection paras = new QueryParameterCollection();
                        paras.Add("@INHOSID", entity.Inhosid);
                        paras.Add("@CURRENTINHOSMARK", entity.Currentinhosmark);
                        paras.Add("@CHARGEDOCTORID", entity.Chargedoctorid);
                        paras.Add("@CHECKESTATUS", entity.Checkestatus);
                        paras.Add("@DIAGNOSEID", entity.Diagnoseid);
                        paras.Add("@ENTERHOSOFFICEID", entity.Enterhosofficeid);
                        paras.Add("@INHOSOFFICEID", entity.Inhosofficeid);
                        paras.Add("@INHOSTIMES", entity.Inhostimes);
                        paras.Add("@VISITTIMES", entity.Visittimes);
                        // The key parameter is added last, after the nine SET values.
                        paras.Add("@QRECORDID", entity.Qrecordid);
                return data.ExecuteNonQuery(strSql, paras);
            }
            catch(Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 对实体对象ENewpadqualityctrlRecordData进行物理删除操作。
        /// <param name=qrecordid>参数Qrecordid:[Qrecordid]</param>
        /// </summary>
        public int Delete(string qrecordid)
        {
            try
            {
                // Removes the row physically; qrecordid is passed through without any null or
                // empty check.
                string strSql=@"DELETE FROM E_NEWPADQUALITYCTRL_RECORD WHERE QRECORDID=@QRECORDID";
    
                QueryParameterCollection paras = new QueryParameterCollection();
                paras.Add("@QRECORDID", qrecordid);
                return data.ExecuteNonQuery(strSql, paras);
            }
            catch(Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }


        /// <summary>
        /// 获取表的所有数据。
        /// </summary>
        public EntityList<ENewpadqualityctrlRecordData> GetAll()
        {
            // Null for both arguments means the default SELECT over all ten columns with no ORDER
            // BY.
            return GetAll(null, null);
        }

        /// <summary>
        /// 获取表的所有数据。
        /// </summary>
        /// <param name="isOrderBy">
        /// true为按某序排列，false为不排序。
        /// </param>
        /// <param name="context">
        /// isOrderBy=true:context指排序的代码；isOrderBy=false:context指SQL语句
        /// </param>
        public EntityList<ENewpadqualityctrlRecordData> GetAll(bool isOrderBy, string context)
        {
            // Routes context into exactly one slot: GetAll(true, "INHOSTIMES") sorts the default
            // query by INHOSTIMES, while GetAll(false, sql) runs sql as given.
            if (isOrderBy)
                return GetAll(context, null);
            else
                return GetAll(null, context);
        }

        /// <summary>
        /// 获取表的所有数据。
        /// </summary>
        /// <param name="orderBy">不含“ORDER BY”几个字母，只包含排序字符。
        /// 当orderBy为null或empty时完全按sqlText的值执行，否则为sqlText和orderBy的结合；当sqlText为null或empty时，返回所有数据。
        /// </param>
        /// <param name="sqlText">当此值为null或empty时视作SELECT QRECORDID,INHOSID,CURRENTINHOSMARK,CHARGEDOCTORID,CHECKESTATUS,DIAGNOSEID,ENTERHOSOFFICEID,INHOSOFFICEID,INHOSTIMES,VISITTIMES FROM E_NEWPADQUALITYCTRL_RECORD。
        /// </param>
        public EntityList<ENewpadqualityctrlRecordData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<ENewpadqualityctrlRecordData> list = new EntityList<ENewpadqualityctrlRecordData>();

                // The prefix carries a leading space so it can be appended directly, e.g.
                // "INHOSTIMES DESC" becomes " ORDER BY INHOSTIMES DESC".
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText)
                     ? @"SELECT QRECORDID,INHOSID,CURRENTINHOSMARK,CHARGEDOCTORID,CHECKESTATUS,DIAGNOSEID,ENTERHOSOFFICEID,INHOSOFFICEID,INHOSTIMES,VISITTIMES FROM E_NEWPADQUALITYCTRL_RECORD" + orderBy
                     : sqlText + orderBy;

                // This overload of ExecuteReader takes no parameter collection, so the whole
                // statement is plain text.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        // One new entity per row, in the order the reader returns them; no rows
                        // gives an empty list, not null.
                        ENewpadqualityctrlRecordData entity = GetData(reader);
                            list.Add(entity);
                    }
                }
                return list;
            }
            catch(Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 获取符合条件的数据。
        /// </summary>
        /// <param name="whereClause">不含"WHERE"几个字母，只包含查询的条件。
        /// 当whereClause为null或empty时完全按sqlText的值执行，否则为sqlText和whereClause的结合。
        /// </param>
        public EntityList<ENewpadqualityctrlRecordData> Get(string whereClause)
        {
            // Both other arguments are null, so the condition is applied to the default SELECT
            // with no sorting.
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// 获取符合条件的数据。
        /// </summary>
        /// <param name="whereClause">不含"WHERE"几个字母，只包含查询的条件。
        /// 当whereClause为null或empty时完全按sqlText的值执行，否则为sqlText和whereClause的结合。
        /// </param>
        /// <param name="isOrderBy">
        /// true为按某序排列，false为不排序。
        /// </param>
        /// <param name="context">
        /// isOrderBy=true:context指排序的代码；isOrderBy=false:context指SQL语句
        /// </param>
        public EntityList<ENewpadqualityctrlRecordData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same routing as GetAll(bool, string), with whereClause always passed through
            // unchanged.
            if (isOrderBy)
                return Get(whereClause, context, null);
            else
                return Get(whereClause, null, context);
        }

        /// <summary>
        /// 获取符合条件的数据。
        /// </summary>
        /// <param name="whereClause">不含"WHERE"几个字母，只包含查询的条件。
        /// 当whereClause为null或empty时完全按sqlText的值执行，否则为sqlText和whereClause的结合。
        /// </param>
        /// <param name="orderBy">不含“ORDER BY”几个字母，只包含排序字符。
        /// 当orderBy为null或empty时完全按sqlText的值执行，否则为sqlText、whereClause和orderBy的结合。
        /// </param>
        /// <param name="sqlText">当此值为null或empty时视作SELECT QRECORDID,INHOSID,CURRENTINHOSMARK,CHARGEDOCTORID,CHECKESTATUS,DIAGNOSEID,ENTERHOSOFFICEID,INHOSOFFICEID,INHOSTIMES,VISITTIMES FROM E_NEWPADQUALITYCTRL_RECORD。
        /// </param>
        public EntityList<ENewpadqualityctrlRecordData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<ENewpadqualityctrlRecordData> list = new EntityList<ENewpadqualityctrlRecordData>();

                // The WHERE text is simply concatenated, so a sqlText that already contains WHERE
                // would get a second one; an empty whereClause adds nothing.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // Pieces join in the order select, where, order by: Get("INHOSID='1'",
                // "INHOSTIMES", null) runs the default SELECT followed by " WHERE INHOSID='1'
                // ORDER BY INHOSTIMES".
                sqlText = string.IsNullOrEmpty(sqlText)
                     ? @"SELECT QRECORDID,INHOSID,CURRENTINHOSMARK,CHARGEDOCTORID,CHECKESTATUS,DIAGNOSEID,ENTERHOSOFFICEID,INHOSOFFICEID,INHOSTIMES,VISITTIMES FROM E_NEWPADQUALITYCTRL_RECORD" + whereClause + orderBy
                     : sqlText + whereClause + orderBy;

                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        // Mapped through the same GetData as GetAll, so the column rules there
                        // hold for custom sqlText too.
                        ENewpadqualityctrlRecordData entity = GetData(reader);
                        list.Add(entity);
                    }
                }
                return list;
            }
            catch(Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 根据主键(PrimaryKey)获取一条数据。
        /// <param name=qrecordid>参数Qrecordid:[Qrecordid]</param>
        /// </summary>
        public ENewpadqualityctrlRecordData GetByPrimaryKey(string qrecordid)
        {
            // Uses the built-in SELECT keyed on QRECORDID.
            return GetByPrimaryKey(qrecordid, null);
        }

        /// <summary>
        /// 根据主键(PrimaryKey)获取一条数据。
        /// <param name=qrecordid>参数Qrecordid:[Qrecordid]</param>
        /// <param name="sqlText">指定SQL语句。当此值为null或empty时视作SELECT QRECORDID,INHOSID,CURRENTINHOSMARK,CHARGEDOCTORID,CHECKESTATUS,DIAGNOSEID,ENTERHOSOFFICEID,INHOSOFFICEID,INHOSTIMES,VISITTIMES FROM E_NEWPADQUALITYCTRL_RECORD WHERE QRECORDID=@QRECORDID。
        /// </param>
        /// <returns>ENewpadqualityctrlRecordData</returns>
        /// </summary>
        public ENewpadqualityctrlRecordData GetByPrimaryKey(string qrecordid, string sqlText)
        {
            try
            {
                ENewpadqualityctrlRecordData entity = null;

                // A custom sqlText replaces the whole statement but still receives @QRECORDID, so
                // it must reference that parameter name if it needs the key.
                sqlText = string.IsNullOrEmpty(sqlText)
                    ? @"SELECT QRECORDID,INHOSID,CURRENTINHOSMARK,CHARGEDOCTORID,CHECKESTATUS,DIAGNOSEID,ENTERHOSOFFICEID,INHOSOFFICEID,INHOSTIMES,VISITTIMES FROM E_NEWPADQUALITYCTRL_RECORD WHERE QRECORDID=@QRECORDID"
                    : sqlText;

                QueryParameterCollection paras = new QueryParameterCollection();
                paras.Add("@QRECORDID", qrecordid);
                using (IDataReader reader = data.ExecuteReader(sqlText, paras))
                {
                    // Every row overwrites entity, so when the query returns several rows the last
                    // one read wins; with no rows entity stays null.
                    while (reader.Read())
                    {
                        entity = GetData(reader);
                    }
                }
                // Null here means no matching row, not an error; errors leave through the
                // LogonException below.
                return entity;
            }
            catch(Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }


    }
}
