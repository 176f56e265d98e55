/*
 * Maps rows of the DR_FIRSTVISITRECORD table to and from DRFirstvisitrecordData entities through
 * an injected IDataAccess. Writes bind each entity property to a named SQL parameter and run a
 * non-query, and return the affected row count. Reads build a SELECT, loop over the reader and
 * pass each row to GetData, which turns it into an entity. BIRTHREGISTRATION is the key for
 * updates, deletes, the existence check and the single-row lookup. The public database methods
 * catch any exception and rethrow it as a LogonException that keeps the original message and inner
 * exception.
 */
namespace EntityDAO.His.DeliveryRoom
{
    using SystemFramework.NewCommon;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Linq;
    public class DRFirstvisitrecordDAO
    {
        #region        初始化
        /// <summary>
        /// Every query in the class goes through this one access object. It is set once in the
        /// constructor and never replaced.
        /// </summary>
        private IDataAccess data;
        public DRFirstvisitrecordDAO(IDataAccess data)
        {
            // The argument is stored without a null check, so a null here only fails later, on the
            // first query.
            this.data = data;
        }
        #endregion

        #region    基础方法
        #region    GetData
        /// <summary>
        /// 从IDataReader里GetData
        /// </summary>
        /// <param name="reader">IDataReader</param>
        private EntityData.His.DeliveryRoom.DRFirstvisitrecordData GetData(IDataReader reader)
        {
            // Convenience overload with no extra mapping step. It is what GetAll, Get and
            // GetByPrimaryKey use for every row.
            return GetData(reader, null);
        }

        /// <summary>
        /// 从IDataReader里GetData
        /// </summary>
        /// <param name="reader">IDataReader</param>
        private EntityData.His.DeliveryRoom.DRFirstvisitrecordData GetData(IDataReader reader, Action<IDataReader, EntityData.His.DeliveryRoom.DRFirstvisitrecordData> action)
        {
            // A new entity is created per row. Columns that are DBNull are skipped and keep
            // whatever default the entity type gives them.
            EntityData.His.DeliveryRoom.DRFirstvisitrecordData entity = new EntityData.His.DeliveryRoom.DRFirstvisitrecordData();
                        
            // Each column is checked against DBNull before conversion, because Convert.ToDecimal,
            // ToInt32 and ToDateTime throw on DBNull. A non-null value that cannot be converted
            // still throws, and the read methods rethrow that as a LogonException.
            if (reader["ANIMALHEAT"] != DBNull.Value) {
                entity.Animalheat = Convert.ToDecimal(reader["ANIMALHEAT"]);
             }
            if (reader["ANUSCUNTINSPECT"] != DBNull.Value) {
                entity.Anuscuntinspect = reader["ANUSCUNTINSPECT"].ToString();
             }
            if (reader["BIRTHREGISTRATION"] != DBNull.Value) {
                entity.Birthregistration = reader["BIRTHREGISTRATION"].ToString();
             }
            if (reader["BLOODPRESSURE"] != DBNull.Value) {
                entity.Bloodpressure = reader["BLOODPRESSURE"].ToString();
             }
            if (reader["CAUL"] != DBNull.Value) {
                entity.Caul = reader["CAUL"].ToString();
             }
            if (reader["CERVICAL"] != DBNull.Value) {
                entity.Cervical = reader["CERVICAL"].ToString();
             }
            if (reader["CERVICALDILATATION"] != DBNull.Value) {
                entity.Cervicaldilatation = reader["CERVICALDILATATION"].ToString();
             }
            if (reader["CONTRACTIONTIME"] != DBNull.Value) {
                entity.Contractiontime = Convert.ToDateTime(reader["CONTRACTIONTIME"]);
             }
            if (reader["FETALHEART"] != DBNull.Value) {
                // FETALHEART, FETALWEIGHT and PULSE are read as Int32. A stored value outside the
                // Int32 range would make the conversion throw.
                entity.Fetalheart = Convert.ToInt32(reader["FETALHEART"]);
             }
            if (reader["FETALPOSITION"] != DBNull.Value) {
                entity.Fetalposition = reader["FETALPOSITION"].ToString();
             }
            if (reader["FETALWEIGHT"] != DBNull.Value) {
                entity.Fetalweight = Convert.ToInt32(reader["FETALWEIGHT"]);
             }
            if (reader["FETALYIELDFREQUENCY"] != DBNull.Value) {
                entity.Fetalyieldfrequency = reader["FETALYIELDFREQUENCY"].ToString();
             }
            if (reader["FIRSTVISITTIME"] != DBNull.Value) {
                entity.Firstvisittime = Convert.ToDateTime(reader["FIRSTVISITTIME"]);
             }
            if (reader["PRESENTATIONHEIGHT"] != DBNull.Value) {
                entity.Presentationheight = reader["PRESENTATIONHEIGHT"].ToString();
             }
            if (reader["PRESENTATIONPART"] != DBNull.Value) {
                entity.Presentationpart = reader["PRESENTATIONPART"].ToString();
             }
            if (reader["PULSE"] != DBNull.Value) {
                entity.Pulse = Convert.ToInt32(reader["PULSE"]);
             }
            if (reader["RUPTUREOFMEMBRANESTIME"] != DBNull.Value) {
                entity.Ruptureofmembranestime = Convert.ToDateTime(reader["RUPTUREOFMEMBRANESTIME"]);
             }
            if (reader["SCRUTATOR"] != DBNull.Value) {
                entity.Scrutator = reader["SCRUTATOR"].ToString();
             }
            if (reader["UTERINECONTRACTION"] != DBNull.Value) {
                entity.Uterinecontraction = reader["UTERINECONTRACTION"].ToString();
             }
            // Unlike every other column, a null attendance count is written as 0 explicitly
            // instead of being left at the entity default.
            if (reader["atTimes"] != DBNull.Value) {
                entity.AtTimes = Convert.ToInt32(reader["atTimes"]);
            }
            else {
                entity.AtTimes = 0;
            }

            // The optional callback runs after all standard columns are mapped. It can read extra
            // columns from the same reader row or overwrite mapped values.
            if (action != null){ action(reader, entity); }
            // AcceptChange runs last, after the callback, so values set by the callback are
            // included in the accepted state as well.
            entity.AcceptChange();
            return entity;
        }
        #endregion        
        #endregion

        #region    增加、修改、删除操作
        #region    增加操作

        /// <summary>
        /// 增加操作
        /// </summary>
        /// <param name="entity">实体数据</param>
        /// <returns>受影响行数</returns>
        public int Insert(EntityData.His.DeliveryRoom.DRFirstvisitrecordData entity)
        {
            try
            {
                // All twenty columns are inserted, including BIRTHREGISTRATION. The parameter
                // names match the placeholders one for one.
                string sqlText = "INSERT INTO DR_FIRSTVISITRECORD (ANIMALHEAT,ANUSCUNTINSPECT,BIRTHREGISTRATION,BLOODPRESSURE,CAUL,CERVICAL,CERVICALDILATATION,CONTRACTIONTIME,FETALHEART,FETALPOSITION,FETALWEIGHT,FETALYIELDFREQUENCY,FIRSTVISITTIME,PRESENTATIONHEIGHT,PRESENTATIONPART,PULSE,RUPTUREOFMEMBRANESTIME,SCRUTATOR,UTERINECONTRACTION,ATTIMES) VALUES (@ANIMALHEAT,@ANUSCUNTINSPECT,@BIRTHREGISTRATION,@BLOODPRESSURE,@CAUL,@CERVICAL,@CERVICALDILATATION,@CONTRACTIONTIME,@FETALHEART,@FETALPOSITION,@FETALWEIGHT,@FETALYIELDFREQUENCY,@FIRSTVISITTIME,@PRESENTATIONHEIGHT,@PRESENTATIONPART,@PULSE,@RUPTUREOFMEMBRANESTIME,@SCRUTATOR,@UTERINECONTRACTION,@ATTIMES)";
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@ANIMALHEAT", entity.Animalheat);
                param.Add("@ANUSCUNTINSPECT", entity.Anuscuntinspect);
                param.Add("@BIRTHREGISTRATION", entity.Birthregistration);
                param.Add("@BLOODPRESSURE", entity.Bloodpressure);
                param.Add("@CAUL", entity.Caul);
                param.Add("@CERVICAL", entity.Cervical);
                param.Add("@CERVICALDILATATION", entity.Cervicaldilatation);
                param.Add("@CONTRACTIONTIME", entity.Contractiontime);
                param.Add("@FETALHEART", entity.Fetalheart);
                param.Add("@FETALPOSITION", entity.Fetalposition);
                param.Add("@FETALWEIGHT", entity.Fetalweight);
                param.Add("@FETALYIELDFREQUENCY", entity.Fetalyieldfrequency);
                param.Add("@FIRSTVISITTIME", entity.Firstvisittime);
                param.Add("@PRESENTATIONHEIGHT", entity.Presentationheight);
                param.Add("@PRESENTATIONPART", entity.Presentationpart);
                param.Add("@PULSE", entity.Pulse);
                param.Add("@RUPTUREOFMEMBRANESTIME", entity.Ruptureofmembranestime);
                param.Add("@SCRUTATOR", entity.Scrutator);
                param.Add("@UTERINECONTRACTION", entity.Uterinecontraction);
                param.Add("@ATTIMES", entity.AtTimes);
                // Returns the row count reported by the data layer, 1 for a normal single-row
                // insert.
                return data.ExecuteNonQuery(sqlText, param);
            }
            catch (Exception ex)//有异常抛出
            {
                // Any failure, such as a conversion error or a constraint violation, reaches the
                // caller as a LogonException with the original exception as inner exception.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region    修改操作

        /// <summary>
        /// 修改操作胎心音
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns>受影响行数</returns>
        public int UpdateSom(EntityData.His.DeliveryRoom.DRFirstvisitrecordData entity)
        {
            try
            {
                // Changes only FETALYIELDFREQUENCY and ATTIMES and leaves the other columns as
                // they are. Every row whose BIRTHREGISTRATION matches is updated.
                string sqlText = "UPDATE DR_FIRSTVISITRECORD SET FETALYIELDFREQUENCY=@FETALYIELDFREQUENCY,ATTIMES=@ATTIMES WHERE BIRTHREGISTRATION=@BIRTHREGISTRATION";
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@FETALYIELDFREQUENCY", entity.Fetalyieldfrequency);
                // Parameters are matched by name, not by order, so @BIRTHREGISTRATION can be added
                // before @ATTIMES even though it comes last in the SQL.
                param.Add("@BIRTHREGISTRATION", entity.Birthregistration);
                param.Add("@ATTIMES", entity.AtTimes);
                // A return of 0 means no row has that registration value. Nothing is inserted in
                // that case.
                return data.ExecuteNonQuery(sqlText, param);
            }
            catch (Exception ex)//有异常抛出
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 修改操作
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns>受影响行数</returns>
        public int Update(EntityData.His.DeliveryRoom.DRFirstvisitrecordData entity)
        {
            try
            {
                // Sets every column except BIRTHREGISTRATION, which serves only as the match key.
                // A registration value therefore cannot be changed through this method.
                string sqlText = "UPDATE DR_FIRSTVISITRECORD SET ANIMALHEAT=@ANIMALHEAT,ANUSCUNTINSPECT=@ANUSCUNTINSPECT,BLOODPRESSURE=@BLOODPRESSURE,CAUL=@CAUL,CERVICAL=@CERVICAL,CERVICALDILATATION=@CERVICALDILATATION,CONTRACTIONTIME=@CONTRACTIONTIME,FETALHEART=@FETALHEART,FETALPOSITION=@FETALPOSITION,FETALWEIGHT=@FETALWEIGHT,FETALYIELDFREQUENCY=@FETALYIELDFREQUENCY,FIRSTVISITTIME=@FIRSTVISITTIME,PRESENTATIONHEIGHT=@PRESENTATIONHEIGHT,PRESENTATIONPART=@PRESENTATIONPART,PULSE=@PULSE,RUPTUREOFMEMBRANESTIME=@RUPTUREOFMEMBRANESTIME,SCRUTATOR=@SCRUTATOR,UTERINECONTRACTION=@UTERINECONTRACTION,ATTIMES=@ATTIMES WHERE BIRTHREGISTRATION=@BIRTHREGISTRATION";
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@ANIMALHEAT", entity.Animalheat);
                param.Add("@ANUSCUNTINSPECT", entity.Anuscuntinspect);
                param.Add("@BLOODPRESSURE", entity.Bloodpressure);
                param.Add("@CAUL", entity.Caul);
                param.Add("@CERVICAL", entity.Cervical);
                param.Add("@CERVICALDILATATION", entity.Cervicaldilatation);
                param.Add("@CONTRACTIONTIME", entity.Contractiontime);
                param.Add("@FETALHEART", entity.Fetalheart);
                param.Add("@FETALPOSITION", entity.Fetalposition);
                param.Add("@FETALWEIGHT", entity.Fetalweight);
                param.Add("@FETALYIELDFREQUENCY", entity.Fetalyieldfrequency);
                param.Add("@FIRSTVISITTIME", entity.Firstvisittime);
                param.Add("@PRESENTATIONHEIGHT", entity.Presentationheight);
                param.Add("@PRESENTATIONPART", entity.Presentationpart);
                param.Add("@PULSE", entity.Pulse);
                param.Add("@RUPTUREOFMEMBRANESTIME", entity.Ruptureofmembranestime);
                param.Add("@SCRUTATOR", entity.Scrutator);
                param.Add("@UTERINECONTRACTION", entity.Uterinecontraction);
                // The key comes from the same entity, so the entity's Birthregistration must hold
                // the stored value of the row to update.
                param.Add("@BIRTHREGISTRATION", entity.Birthregistration);
                param.Add("@ATTIMES", entity.AtTimes);
                // Returns how many rows matched the key. It is 0 when none did and can be above 1
                // if the key is not unique in the table.
                return data.ExecuteNonQuery(sqlText, param);
            }
            catch (Exception ex)//有异常抛出
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region    删除操作

        /// <summary>
        /// 删除操作
        /// </summary>
        /// <param name="birthregistration">产程登记序号</param>
        /// <returns>受影响行数</returns>
        public int Delete(string birthregistration)
        {
            try
            {
                // Removes every row with the given registration value. A value that matches
                // nothing deletes nothing and returns 0.
                string sqlText = "DELETE FROM DR_FIRSTVISITRECORD WHERE BIRTHREGISTRATION=@BIRTHREGISTRATION";
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@BIRTHREGISTRATION", birthregistration);
                return data.ExecuteNonQuery(sqlText, param);
            }
            catch (Exception ex)//有异常抛出
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion
        #endregion

        #region    获取实体操作
        #region    判断是否存在
        /// <summary>
        /// 判断首诊记录表中是否存在填写信息
        /// </summary>
        /// <param name="birthBh">产程登记序号</param>
        /// <returns>true or false</returns>
        public bool GetBoolByBirth(string birthBh)
        {
            try
            {
                // COUNT(*) returns a single integer even when no row matches, so ExecuteScalar
                // here yields 0 rather than null for an unknown key.
                string sqlText = "select count(*) from DR_FIRSTVISITRECORD WHERE BIRTHREGISTRATION=@BIRTHREGISTRATION";
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@BIRTHREGISTRATION", birthBh);
                // The direct cast to Int32 relies on COUNT(*) giving an int. A scalar of another
                // numeric type would throw InvalidCastException, which is rethrown as
                // LogonException.
                int count = (Int32)data.ExecuteScalar(sqlText, param);
                // For example, two matching rows give count 2 and true, and no match gives 0 and
                // false.
                if (count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)//有异常抛出
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region    GetAll

        /// <summary>
        /// 返回所有的实体对象
        /// </summary>
        /// <returns></returns>
        public EntityList<EntityData.His.DeliveryRoom.DRFirstvisitrecordData> GetAll()
        {
            // The null arguments select the string overload, so the result is the plain column
            // list for the whole table with no ordering.
            return GetAll(null, null);
        }

        /// <summary>
        /// 返回所有的实体对象
        /// </summary>
        public EntityList<EntityData.His.DeliveryRoom.DRFirstvisitrecordData> GetAll(bool isOrderBy, string context)
        {
            // The single context string is routed by the flag. When it is true, context becomes
            // the ORDER BY list. When it is false, context replaces the base SELECT and no
            // ordering is added.
            if (isOrderBy)
                return GetAll(context, null);
            else
                return GetAll(null, context);
        }

        /// <summary>
        /// 返回所有的实体对象
        /// </summary>
        /// <param name="orderBy">排序条件sql(不包含order by关键字) 如 "a1,a2,a3"</param>
        /// <returns></returns>
        public EntityList<EntityData.His.DeliveryRoom.DRFirstvisitrecordData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<EntityData.His.DeliveryRoom.DRFirstvisitrecordData> list = new EntityList<EntityData.His.DeliveryRoom.DRFirstvisitrecordData>();

                // An empty or null orderBy adds nothing. Otherwise the keyword is prefixed, so
                // callers pass only the column list, for example "FIRSTVISITTIME DESC".
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;

                // A caller-supplied sqlText replaces the default SELECT and gets only the ORDER BY
                // suffix appended. It must therefore return every column GetData reads, or the
                // reader lookup fails.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ANIMALHEAT,ANUSCUNTINSPECT,BIRTHREGISTRATION,BLOODPRESSURE,CAUL,CERVICAL,CERVICALDILATATION,CONTRACTIONTIME,FETALHEART,FETALPOSITION,FETALWEIGHT,FETALYIELDFREQUENCY,FIRSTVISITTIME,PRESENTATIONHEIGHT,PRESENTATIONPART,PULSE,RUPTUREOFMEMBRANESTIME,SCRUTATOR,UTERINECONTRACTION,ATTIMES FROM DR_FIRSTVISITRECORD" + orderBy : sqlText + orderBy;

                // The reader is disposed by the using block even when GetData throws partway
                // through the rows.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        var entity = GetData(reader);
                        list.Add(entity);
                    }
                }

                // An empty table gives an empty list, not null.
                return list;
            }
            catch (Exception ex)//有异常抛出
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        #endregion

        #region    Get

        /// <summary>
        /// 根据条件返回实体对象
        /// </summary>
        /// <param name="whereClause">筛选条件SQL语句(不包含where关键字) 如 "a=b and c=d"</param>
        /// <returns></returns>
        public EntityList<EntityData.His.DeliveryRoom.DRFirstvisitrecordData> Get(string whereClause)
        {
            // Null order and SQL text mean the default column list, filtered by whereClause and
            // left unordered.
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// 根据条件返回实体对象
        /// </summary>
        public EntityList<EntityData.His.DeliveryRoom.DRFirstvisitrecordData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same routing as the GetAll overload: context is the ORDER BY list when isOrderBy is
            // true, and otherwise it replaces the base SELECT.
            if (isOrderBy)
                return Get(whereClause, context, null);
            else
                return Get(whereClause, null, context);
        }

        /// <summary>
        /// 根据条件返回实体对象
        /// </summary>
        /// <param name="whereClause">筛选条件SQL语句(不包含where关键字) 如 "a=b and c=d"</param>
        /// <param name="orderBy">排序条件sql(不包含order by关键字) 如 "a1,a2,a3"</param>
        public EntityList<EntityData.His.DeliveryRoom.DRFirstvisitrecordData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<EntityData.His.DeliveryRoom.DRFirstvisitrecordData> list = new EntityList<EntityData.His.DeliveryRoom.DRFirstvisitrecordData>();

                // Each clause gets its keyword only when non-empty. For example, whereClause
                // "ATTIMES=2" and orderBy "FIRSTVISITTIME" produce "SELECT ... FROM
                // DR_FIRSTVISITRECORD WHERE ATTIMES=2 ORDER BY FIRSTVISITTIME".
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // With a custom sqlText, WHERE and ORDER BY are appended directly after it. That
                // text must end where a WHERE clause can follow and must not already contain one.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ANIMALHEAT,ANUSCUNTINSPECT,BIRTHREGISTRATION,BLOODPRESSURE,CAUL,CERVICAL,CERVICALDILATATION,CONTRACTIONTIME,FETALHEART,FETALPOSITION,FETALWEIGHT,FETALYIELDFREQUENCY,FIRSTVISITTIME,PRESENTATIONHEIGHT,PRESENTATIONPART,PULSE,RUPTUREOFMEMBRANESTIME,SCRUTATOR,UTERINECONTRACTION,ATTIMES FROM DR_FIRSTVISITRECORD" + whereClause + orderBy : sqlText + whereClause + orderBy;

                // The filter text is placed into the SQL string as it is. No parameters are passed
                // to this query.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        var entity = GetData(reader);
                        list.Add(entity);
                    }
                }

                // Returns an empty list when the filter matches no rows.
                return list;
            }
            catch (Exception ex)//有异常抛出
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        #endregion

        #region    GetByPrimaryKey

        /// <summary>
        /// 根据给点的主键信息获取唯一的对象实体.
        /// </summary>
        public EntityData.His.DeliveryRoom.DRFirstvisitrecordData GetByPrimaryKey(string birthregistration)
        {
            // Uses the built-in keyed SELECT.
            return GetByPrimaryKey(birthregistration, null);
        }

        /// <summary>
        /// 根据给点的主键信息获取唯一的对象实体.
        /// </summary>
        /// <param name="birthregistration">查询对象主键标识(产程登记序号)</param>
        public EntityData.His.DeliveryRoom.DRFirstvisitrecordData GetByPrimaryKey(string birthregistration, string sqlText)
        {
            try
            {
                EntityData.His.DeliveryRoom.DRFirstvisitrecordData entity = null;

                // A custom sqlText is used as it is, with nothing appended. The @BIRTHREGISTRATION
                // parameter is still bound, so custom SQL can refer to it.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ANIMALHEAT,ANUSCUNTINSPECT,BIRTHREGISTRATION,BLOODPRESSURE,CAUL,CERVICAL,CERVICALDILATATION,CONTRACTIONTIME,FETALHEART,FETALPOSITION,FETALWEIGHT,FETALYIELDFREQUENCY,FIRSTVISITTIME,PRESENTATIONHEIGHT,PRESENTATIONPART,PULSE,RUPTUREOFMEMBRANESTIME,SCRUTATOR,UTERINECONTRACTION,ATTIMES FROM DR_FIRSTVISITRECORD WHERE BIRTHREGISTRATION=@BIRTHREGISTRATION" : sqlText;
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@BIRTHREGISTRATION", birthregistration);

                // Unlike Get and GetAll, this query passes the key as a parameter instead of
                // building it into the SQL text.
                using (IDataReader reader = data.ExecuteReader(sqlText, param))
                {
                    // Each row read overwrites entity. With no matching row the result stays null,
                    // and with several rows it is the entity built from the last one read.
                    while (reader.Read())
                    {
                        entity = GetData(reader);
                    }
                }
                return entity;
            }
            catch (Exception ex)//有异常抛出
            {
                // Errors from the query or from mapping a row are rethrown as LogonException, the
                // same as in the other data methods.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        #endregion
    }
}
