/*
 * Maps rows of the DEATHREGIST table to DeathregistData entities and writes entities back, running
 * all SQL through the IDataAccess passed to the constructor. Insert and Update bind each entity
 * property to a named parameter, while Delete and GetByPrimaryKey key on INHOSID. The read methods
 * take either the default SELECT column list or caller-supplied SQL, append optional WHERE and
 * ORDER BY text, step through a reader and turn each row into an entity with GetData. Each method
 * that runs SQL wraps any exception in a LogonException that carries the original message and
 * keeps the original as its inner exception. Overloads taking a bool flag only decide whether a
 * string argument fills the orderBy slot or the sqlText slot.
 */
using System;
using System.Data;
using EntityData.His.Inpatient;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;

namespace EntityDAO.His.Inpatient
{
    /// <summary>
    /// Holds no state besides the data-access object, so one instance can serve any number of calls
    /// against the same IDataAccess.
    /// </summary>
    public class DeathregistDAO
    {
        /// <summary>
        /// Every query and command goes through this object, and this class never opens, closes or
        /// disposes it, so its lifetime belongs to the caller.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// Stores the data-access object as given; nothing is queried until a public method is
        /// called.
        /// </summary>
        public DeathregistDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// Convenience form used by all read methods here: maps the current row with no extra
        /// post-processing hook.
        /// </summary>
        private DeathregistData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }

        /// <summary>
        /// Reads the reader's current row, so the caller must already have called Read and got
        /// true. A column holding DBNull is skipped and the matching property keeps whatever
        /// default DeathregistData gives it. The lookup is by column name, so any custom SELECT
        /// passed to the read methods must return every column named below, or the indexer fails
        /// for the missing name.
        /// </summary>
        private DeathregistData GetData(IDataReader reader, Action<IDataReader, DeathregistData> action)
        {
            DeathregistData entity = new DeathregistData();
            if (reader["ADDRESS"] != DBNull.Value)
            {
                entity.Address = (reader["ADDRESS"]).ToString();
            }
            if (reader["AGE"] != DBNull.Value)
            {
                entity.Age = (reader["AGE"]).ToString();
            }
            if (reader["CCL"] != DBNull.Value)
            {
                entity.Ccl = (reader["CCL"]).ToString();
            }
            if (reader["CONTACTADDRESS"] != DBNull.Value)
            {
                entity.Contactaddress = (reader["CONTACTADDRESS"]).ToString();
            }
            if (reader["CONTACTNAME"] != DBNull.Value)
            {
                entity.Contactname = (reader["CONTACTNAME"]).ToString();
            }
            if (reader["DEATHADDRESS"] != DBNull.Value)
            {
                entity.Deathaddress = (reader["DEATHADDRESS"]).ToString();
            }
            if (reader["DEATHDAY"] != DBNull.Value)
            {
                // DEATHDAY and FILLDATE are the only columns converted to DateTime;
                // Convert.ToDateTime accepts a stored date value or a string it can parse, and
                // throws on anything else. Every other column becomes a string through ToString.
                entity.Deathday = Convert.ToDateTime(reader["DEATHDAY"]);
            }
            if (reader["DEATHHOS"] != DBNull.Value)
            {
                entity.Deathhos = (reader["DEATHHOS"]).ToString();
            }
            if (reader["DEATHREASON1"] != DBNull.Value)
            {
                entity.Deathreason1 = (reader["DEATHREASON1"]).ToString();
            }
            if (reader["DEATHREASON2"] != DBNull.Value)
            {
                entity.Deathreason2 = (reader["DEATHREASON2"]).ToString();
            }
            if (reader["DEATHREASON3"] != DBNull.Value)
            {
                entity.Deathreason3 = (reader["DEATHREASON3"]).ToString();
            }
            if (reader["DEATHREASON4"] != DBNull.Value)
            {
                entity.Deathreason4 = (reader["DEATHREASON4"]).ToString();
            }
            if (reader["DIAGACCORD"] != DBNull.Value)
            {
                entity.Diagaccord = (reader["DIAGACCORD"]).ToString();
            }
            if (reader["DIAGUNIT"] != DBNull.Value)
            {
                entity.Diagunit = (reader["DIAGUNIT"]).ToString();
            }
            if (reader["DISEASE1"] != DBNull.Value)
            {
                entity.Disease1 = (reader["DISEASE1"]).ToString();
            }
            if (reader["DISEASE2"] != DBNull.Value)
            {
                entity.Disease2 = (reader["DISEASE2"]).ToString();
            }
            if (reader["DISEASE3"] != DBNull.Value)
            {
                entity.Disease3 = (reader["DISEASE3"]).ToString();
            }
            if (reader["DOCTER"] != DBNull.Value)
            {
                entity.Docter = (reader["DOCTER"]).ToString();
            }
            if (reader["FILLDATE"] != DBNull.Value)
            {
                entity.Filldate = Convert.ToDateTime(reader["FILLDATE"]);
            }
            if (reader["INHOSID"] != DBNull.Value)
            {
                entity.Inhosid = (reader["INHOSID"]).ToString();
            }
            if (reader["OFFICE"] != DBNull.Value)
            {
                entity.Office = (reader["OFFICE"]).ToString();
            }
            if (reader["PID"] != DBNull.Value)
            {
                entity.Pid = (reader["PID"]).ToString();
            }
            if (reader["REASON"] != DBNull.Value)
            {
                entity.Reason = (reader["REASON"]).ToString();
            }
            if (reader["SERVERPROVIDER"] != DBNull.Value)
            {
                entity.Serverprovider = (reader["SERVERPROVIDER"]).ToString();
            }
            if (reader["TIMEINTERVAL1"] != DBNull.Value)
            {
                entity.Timeinterval1 = (reader["TIMEINTERVAL1"]).ToString();
            }
            if (reader["TIMEINTERVAL2"] != DBNull.Value)
            {
                entity.Timeinterval2 = (reader["TIMEINTERVAL2"]).ToString();
            }
            if (reader["TIMEINTERVAL3"] != DBNull.Value)
            {
                entity.Timeinterval3 = (reader["TIMEINTERVAL3"]).ToString();
            }
            if (reader["TIMEINTERVAL4"] != DBNull.Value)
            {
                entity.Timeinterval4 = (reader["TIMEINTERVAL4"]).ToString();
            }
            if (reader["TIMEINTERVAL5"] != DBNull.Value)
            {
                entity.Timeinterval5 = (reader["TIMEINTERVAL5"]).ToString();
            }
            if (reader["TIMEINTERVAL6"] != DBNull.Value)
            {
                entity.Timeinterval6 = (reader["TIMEINTERVAL6"]).ToString();
            }
            if (reader["TIMEINTERVAL7"] != DBNull.Value)
            {
                entity.Timeinterval7 = (reader["TIMEINTERVAL7"]).ToString();
            }
            // The optional hook runs after all standard columns are set, so it can read extra
            // columns from the same row or overwrite values already mapped.
            if (action != null)
            {
                action(reader, entity);
            }
            // Called last, after both the column mapping and the hook, so AcceptChange acts on the
            // fully loaded entity.
            entity.AcceptChange();
            return entity;
        }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="entity">对象实体</param>
        /// <returns>非负数-成功, 小于0-失败</returns>
        public int Insert(DeathregistData entity)
        {
            // Binds every column, INHOSID included, and returns whatever ExecuteNonQuery reports.
            try
            {
                // Each @name placeholder must have a parameter of the same name added below.
                // Adding a column means editing the column list, the VALUES list and the parameter
                // block together.
                String SQLString = @"INSERT INTO DEATHREGIST (ADDRESS,AGE,CCL,CONTACTADDRESS,CONTACTNAME,DEATHADDRESS,DEATHDAY,DEATHHOS,DEATHREASON1,DEATHREASON2,DEATHREASON3,DEATHREASON4,DIAGACCORD,DIAGUNIT,DISEASE1,DISEASE2,DISEASE3,DOCTER,FILLDATE,INHOSID,OFFICE,PID,REASON,SERVERPROVIDER,TIMEINTERVAL1,TIMEINTERVAL2,TIMEINTERVAL3,TIMEINTERVAL4,TIMEINTERVAL5,TIMEINTERVAL6,TIMEINTERVAL7) VALUES (@ADDRESS,@AGE,@CCL,@CONTACTADDRESS,@CONTACTNAME,@DEATHADDRESS,@DEATHDAY,@DEATHHOS,@DEATHREASON1,@DEATHREASON2,@DEATHREASON3,@DEATHREASON4,@DIAGACCORD,@DIAGUNIT,@DISEASE1,@DISEASE2,@DISEASE3,@DOCTER,@FILLDATE,@INHOSID,@OFFICE,@PID,@REASON,@SERVERPROVIDER,@TIMEINTERVAL1,@TIMEINTERVAL2,@TIMEINTERVAL3,@TIMEINTERVAL4,@TIMEINTERVAL5,@TIMEINTERVAL6,@TIMEINTERVAL7)";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@ADDRESS", entity.Address);
                parameters.Add("@AGE", entity.Age);
                parameters.Add("@CCL", entity.Ccl);
                parameters.Add("@CONTACTADDRESS", entity.Contactaddress);
                parameters.Add("@CONTACTNAME", entity.Contactname);
                parameters.Add("@DEATHADDRESS", entity.Deathaddress);
                parameters.Add("@DEATHDAY", entity.Deathday);
                parameters.Add("@DEATHHOS", entity.Deathhos);
                parameters.Add("@DEATHREASON1", entity.Deathreason1);
                parameters.Add("@DEATHREASON2", entity.Deathreason2);
                parameters.Add("@DEATHREASON3", entity.Deathreason3);
                parameters.Add("@DEATHREASON4", entity.Deathreason4);
                parameters.Add("@DIAGACCORD", entity.Diagaccord);
                parameters.Add("@DIAGUNIT", entity.Diagunit);
                parameters.Add("@DISEASE1", entity.Disease1);
                parameters.Add("@DISEASE2", entity.Disease2);
                parameters.Add("@DISEASE3", entity.Disease3);
                parameters.Add("@DOCTER", entity.Docter);
                parameters.Add("@FILLDATE", entity.Filldate);
                parameters.Add("@INHOSID", entity.Inhosid);
                parameters.Add("@OFFICE", entity.Office);
                parameters.Add("@PID", entity.Pid);
                parameters.Add("@REASON", entity.Reason);
                parameters.Add("@SERVERPROVIDER", entity.Serverprovider);
                parameters.Add("@TIMEINTERVAL1", entity.Timeinterval1);
                parameters.Add("@TIMEINTERVAL2", entity.Timeinterval2);
                parameters.Add("@TIMEINTERVAL3", entity.Timeinterval3);
                parameters.Add("@TIMEINTERVAL4", entity.Timeinterval4);
                parameters.Add("@TIMEINTERVAL5", entity.Timeinterval5);
                parameters.Add("@TIMEINTERVAL6", entity.Timeinterval6);
                parameters.Add("@TIMEINTERVAL7", entity.Timeinterval7);
                return this.data.ExecuteNonQuery(SQLString, parameters);
            }
            catch(Exception e)
            {
                // The original exception is kept as the inner exception, so the real database
                // error stays reachable from the LogonException.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="entity">对象实体</param>
        /// <returns>非负数-成功, 小于0-失败</returns>
        public int Update(DeathregistData entity)
        {
            // Overwrites every column of the row or rows whose INHOSID equals the entity's
            // INHOSID, including columns whose entity property was never set.
            try
            {
                // INHOSID is absent from the SET list because it is the lookup key in the WHERE
                // clause. As a result, Update can never change a row's INHOSID, and an entity
                // whose INHOSID matches no row updates nothing.
                String SQLString = @"UPDATE DEATHREGIST SET ADDRESS=@ADDRESS,AGE=@AGE,CCL=@CCL,CONTACTADDRESS=@CONTACTADDRESS,CONTACTNAME=@CONTACTNAME,DEATHADDRESS=@DEATHADDRESS,DEATHDAY=@DEATHDAY,DEATHHOS=@DEATHHOS,DEATHREASON1=@DEATHREASON1,DEATHREASON2=@DEATHREASON2,DEATHREASON3=@DEATHREASON3,DEATHREASON4=@DEATHREASON4,DIAGACCORD=@DIAGACCORD,DIAGUNIT=@DIAGUNIT,DISEASE1=@DISEASE1,DISEASE2=@DISEASE2,DISEASE3=@DISEASE3,DOCTER=@DOCTER,FILLDATE=@FILLDATE,OFFICE=@OFFICE,PID=@PID,REASON=@REASON,SERVERPROVIDER=@SERVERPROVIDER,TIMEINTERVAL1=@TIMEINTERVAL1,TIMEINTERVAL2=@TIMEINTERVAL2,TIMEINTERVAL3=@TIMEINTERVAL3,TIMEINTERVAL4=@TIMEINTERVAL4,TIMEINTERVAL5=@TIMEINTERVAL5,TIMEINTERVAL6=@TIMEINTERVAL6,TIMEINTERVAL7=@TIMEINTERVAL7 WHERE INHOSID=@INHOSID";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@ADDRESS", entity.Address);
                parameters.Add("@AGE", entity.Age);
                parameters.Add("@CCL", entity.Ccl);
                parameters.Add("@CONTACTADDRESS", entity.Contactaddress);
                parameters.Add("@CONTACTNAME", entity.Contactname);
                parameters.Add("@DEATHADDRESS", entity.Deathaddress);
                parameters.Add("@DEATHDAY", entity.Deathday);
                parameters.Add("@DEATHHOS", entity.Deathhos);
                parameters.Add("@DEATHREASON1", entity.Deathreason1);
                parameters.Add("@DEATHREASON2", entity.Deathreason2);
                parameters.Add("@DEATHREASON3", entity.Deathreason3);
                parameters.Add("@DEATHREASON4", entity.Deathreason4);
                parameters.Add("@DIAGACCORD", entity.Diagaccord);
                parameters.Add("@DIAGUNIT", entity.Diagunit);
                parameters.Add("@DISEASE1", entity.Disease1);
                parameters.Add("@DISEASE2", entity.Disease2);
                parameters.Add("@DISEASE3", entity.Disease3);
                parameters.Add("@DOCTER", entity.Docter);
                parameters.Add("@FILLDATE", entity.Filldate);
                parameters.Add("@OFFICE", entity.Office);
                parameters.Add("@PID", entity.Pid);
                parameters.Add("@REASON", entity.Reason);
                parameters.Add("@SERVERPROVIDER", entity.Serverprovider);
                parameters.Add("@TIMEINTERVAL1", entity.Timeinterval1);
                parameters.Add("@TIMEINTERVAL2", entity.Timeinterval2);
                parameters.Add("@TIMEINTERVAL3", entity.Timeinterval3);
                parameters.Add("@TIMEINTERVAL4", entity.Timeinterval4);
                parameters.Add("@TIMEINTERVAL5", entity.Timeinterval5);
                parameters.Add("@TIMEINTERVAL6", entity.Timeinterval6);
                parameters.Add("@TIMEINTERVAL7", entity.Timeinterval7);
                // Added last to bind the WHERE clause; it carries the key value that selects the
                // row, not a new value to store.
                parameters.Add("@INHOSID", entity.Inhosid);
                return this.data.ExecuteNonQuery(SQLString, parameters);
            }
            catch(Exception e)
            {
                // Same wrapping as Insert: the message is copied and the cause kept as the inner
                // exception.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <returns>非负数-成功, 小于0-失败</returns>
        public int Delete(String inhosid)
        {
            // Removes every row with this INHOSID, so if the column held duplicates they would all
            // be deleted in one call.
            try
            {
                String SQLString = @"DELETE FROM DEATHREGIST WHERE INHOSID=@INHOSID";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@INHOSID", inhosid);
                return this.data.ExecuteNonQuery(SQLString, parameters);
            }
            catch(Exception e)
            {
                // Same wrapping as Insert: the message is copied and the cause kept as the inner
                // exception.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取所有未实例化对象
        /// </summary>
        /// <returns>返回对象集合</returns>
        public EntityList<DeathregistData> GetAll()
        {
            // Resolves to the string-pair overload, since null cannot bind to the bool parameter,
            // so this runs the default SELECT with no ORDER BY.
            return GetAll(null, null);
        }

        /// <summary>
        /// 获取所有未实例化对象
        /// </summary>
        /// <param name="isOrderBy">是否排序标识s</param>
        /// <param name="context">排序字段或要执行的sql</param>
        /// <returns>返回对象集合</returns>
        public EntityList<DeathregistData> GetAll(bool isOrderBy, string context)
        {
            // With true, context is treated as an ORDER BY field list appended to the default
            // SELECT. With false, context replaces the default SELECT entirely. For example,
            // (true, "DEATHDAY") sorts all rows by DEATHDAY, while (false, "SELECT ... FROM
            // DEATHREGIST WHERE ...") runs that text as is.
            if(isOrderBy)
            {
                return GetAll(context, null);
            }
            else
            {
                return GetAll(null, context);
            }
        }

        /// <summary>
        /// 获取所有未实例化对象
        /// </summary>
        /// <param name="orderBy">排序字段</param>
        /// <param name="sqlText">执行的sql</param>
        /// <returns>返回对象集合</returns>
        public EntityList<DeathregistData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<DeathregistData> entityList = new EntityList<DeathregistData>();
                // A null or empty orderBy adds nothing. "FILLDATE DESC" becomes " ORDER BY
                // FILLDATE DESC", including the leading space needed to separate it from the table
                // name.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // Caller SQL gets the ORDER BY text appended directly, so it must not already end
                // in its own ORDER BY. It must also still return every column that GetData reads.
                // All text here is concatenated into the statement rather than bound as
                // parameters.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ADDRESS,AGE,CCL,CONTACTADDRESS,CONTACTNAME,DEATHADDRESS,DEATHDAY,DEATHHOS,DEATHREASON1,DEATHREASON2,DEATHREASON3,DEATHREASON4,DIAGACCORD,DIAGUNIT,DISEASE1,DISEASE2,DISEASE3,DOCTER,FILLDATE,INHOSID,OFFICE,PID,REASON,SERVERPROVIDER,TIMEINTERVAL1,TIMEINTERVAL2,TIMEINTERVAL3,TIMEINTERVAL4,TIMEINTERVAL5,TIMEINTERVAL6,TIMEINTERVAL7 FROM DEATHREGIST" + orderBy : sqlText + orderBy;
                // Runs with no parameters. The using block disposes the reader even when GetData
                // throws partway through the rows.
                using(IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    while(reader.Read())
                    {
                        DeathregistData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                }
                // An empty list comes back when no rows match, never null.
                return entityList;
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按条件获取记录
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <returns>返回对象集合</returns>
        public EntityList<DeathregistData> Get(string whereClause)
        {
            // Resolves to the three-string overload because null cannot bind to bool: filter only,
            // default SELECT, no ordering.
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// 按条件获取记录
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="isOrderBy">是否排序标识</param>
        /// <param name="context">排序字段或要执行的sql</param>
        /// <returns>返回一个可选过滤条件和要排序的字段的对象集合</returns>
        public EntityList<DeathregistData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same routing as the GetAll flag overload: true treats context as ORDER BY fields,
            // and false treats it as replacement SQL to which the WHERE clause is still appended.
            if(isOrderBy)
            {
                return Get(whereClause, context, null);
            }
            else
            {
                return Get(whereClause, null, context);
            }
        }

        /// <summary>
        /// 按条件获取记录
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="sqlText">查询的sql</param>
        /// <returns>返回对象集合</returns>
        public EntityList<DeathregistData> Get(string whereClause, string orderBy, string sqlText)
        {
            // The WHERE and ORDER BY fragments are built before the SQL is chosen, so both are
            // appended to the default SELECT and to caller SQL alike.
            try
            {
                EntityList<DeathregistData> entityList = new EntityList<DeathregistData>();
                // The filter text is inserted verbatim after " WHERE ", so it must be a complete
                // SQL condition with literals inline. For example, "OFFICE='A'" yields " WHERE
                // OFFICE='A'".
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // Worked example: Get("OFFICE='A'", "FILLDATE", null) runs "SELECT ... FROM
                // DEATHREGIST WHERE OFFICE='A' ORDER BY FILLDATE". With caller SQL, the same
                // suffix is added to that SQL, so the caller SQL must not already contain a WHERE
                // clause.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ADDRESS,AGE,CCL,CONTACTADDRESS,CONTACTNAME,DEATHADDRESS,DEATHDAY,DEATHHOS,DEATHREASON1,DEATHREASON2,DEATHREASON3,DEATHREASON4,DIAGACCORD,DIAGUNIT,DISEASE1,DISEASE2,DISEASE3,DOCTER,FILLDATE,INHOSID,OFFICE,PID,REASON,SERVERPROVIDER,TIMEINTERVAL1,TIMEINTERVAL2,TIMEINTERVAL3,TIMEINTERVAL4,TIMEINTERVAL5,TIMEINTERVAL6,TIMEINTERVAL7 FROM DEATHREGIST" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using(IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    while(reader.Read())
                    {
                        DeathregistData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                }
                // An empty list comes back when no rows match, never null.
                return entityList;
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 找寻对应的数据
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <returns>对象数据</returns>
        public DeathregistData GetByPrimaryKey(string inhosid)
        {
            return GetByPrimaryKey(inhosid, null);
        }

        /// <summary>
        /// 找寻对应的数据
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <param name="sqlText">查询的sql</param>
        /// <returns>对象数据</returns>
        public DeathregistData GetByPrimaryKey(string inhosid, string sqlText)
        {
            // Returns null when no row has this INHOSID, so callers must check before using the
            // result.
            try
            {
                DeathregistData entity = null;
                // The @INHOSID parameter is always bound, so custom SQL passed here can and should
                // reference @INHOSID. Unlike Get, nothing is appended to the custom text.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ADDRESS,AGE,CCL,CONTACTADDRESS,CONTACTNAME,DEATHADDRESS,DEATHDAY,DEATHHOS,DEATHREASON1,DEATHREASON2,DEATHREASON3,DEATHREASON4,DIAGACCORD,DIAGUNIT,DISEASE1,DISEASE2,DISEASE3,DOCTER,FILLDATE,INHOSID,OFFICE,PID,REASON,SERVERPROVIDER,TIMEINTERVAL1,TIMEINTERVAL2,TIMEINTERVAL3,TIMEINTERVAL4,TIMEINTERVAL5,TIMEINTERVAL6,TIMEINTERVAL7 FROM DEATHREGIST WHERE INHOSID=@INHOSID" : sqlText;
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@INHOSID", inhosid);
                using(IDataReader reader = this.data.ExecuteReader(sqlText, parameters))
                {
                    // The loop keeps reading to the end of the result. If several rows share the
                    // INHOSID, each one overwrites the previous entity and the last row read is
                    // returned.
                    while(reader.Read())
                    {
                        entity = GetData(reader);
                    }
                }
                return entity;
            }
            catch(Exception e)
            {
                // Same wrapping as the other methods: the message is copied and the database error
                // kept as the inner exception.
                throw new LogonException(e.Message, e);
            }
        }
    }
}
