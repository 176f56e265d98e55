/*
 * Maps rows of T_PREGNANTREPEATRECORD to TPregnantrepeatrecordData entities and back, through the
 * IDataAccess given to the constructor. Writes bind each entity property to a named SQL parameter.
 * Reads run a SELECT and turn each reader row into an entity with GetData. Records are keyed by
 * DIAGNOSEID together with REPEATERID. Insert does not assign REPEATERID itself; Const computes
 * the current maximum plus one for a DIAGNOSEID, which a caller can set on the entity before
 * Insert. Each database method catches any exception and rethrows it as LogonException with the
 * same message and the original as inner exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sylatro.ExceptionManagement;
using Sylatro.LoggingService;
using Sylatro.Data;
using SystemFramework.NewCommon;
using EntityData.His.DeliveryRoom;

namespace EntityDAO.His.DeliveryRoom
{
    /// <summary>
    ///	孕妇检测信息 的类型类 (数据库表TPregnantrepeatrecord的实体访问接口)
    /// </summary>

    public class TPregnantrepeatrecordDAO
    {
        #region - Constructors -

        /// <summary>
        /// The data access object is kept for the life of the instance and shared by every query
        /// method; nothing here checks it for null.
        /// </summary>
        public TPregnantrepeatrecordDAO(IDataAccess data)
        {
            this.data = data;
        }

        #endregion

        #region - Methods -

        #region - GetData -

        /// <summary>
        /// Mapping with no extra callback, used by the GetAll, Get and GetByPrimaryKey paths.
        /// </summary>
        private TPregnantrepeatrecordData GetData(IDataReader reader)
        {
            return this.GetData(reader, null);
        }

        /// <summary>
        /// Builds one entity from the reader's current row, so the caller must already have called
        /// Read. Each column is looked up by name, so the SELECT must return all twenty columns
        /// below or the lookup fails. A DBNull column is skipped and its property keeps the
        /// entity's default value.
        /// </summary>
        private TPregnantrepeatrecordData GetData(IDataReader reader, Action<IDataReader, TPregnantrepeatrecordData> action)
        {
            TPregnantrepeatrecordData entity = new TPregnantrepeatrecordData();

            if (reader["ABDOMINALROUND"] != DBNull.Value)
                entity.Abdominalround = reader["ABDOMINALROUND"].ToString();

            if (reader["BLOODPRESSURE"] != DBNull.Value)
                entity.Bloodpressure = reader["BLOODPRESSURE"].ToString();

            // CHECKUPDATE goes through Convert.ToDateTime, so a value that is not a date throws
            // here instead of being stored.
            if (reader["CHECKUPDATE"] != DBNull.Value)
                entity.Checkupdate = Convert.ToDateTime(reader["CHECKUPDATE"]);

            if (reader["DIAGNOSEID"] != DBNull.Value)
                entity.Diagnoseid = reader["DIAGNOSEID"].ToString();

            if (reader["DIRECTION"] != DBNull.Value)
                entity.Direction = reader["DIRECTION"].ToString();

            if (reader["DOCTOR"] != DBNull.Value)
                entity.Doctor = reader["DOCTOR"].ToString();

            if (reader["EDEMA"] != DBNull.Value)
                entity.Edema = reader["EDEMA"].ToString();

            // The integer columns use Convert.ToInt32, which rounds a fractional numeric to the
            // nearest whole number with ties to even, e.g. 2.5 gives 2 and 3.5 gives 4.
            if (reader["FETALHEARTRATE"] != DBNull.Value)
                entity.Fetalheartrate = Convert.ToInt32(reader["FETALHEARTRATE"]);

            if (reader["FUNDUSHIGH"] != DBNull.Value)
                entity.Fundushigh = Convert.ToInt32(reader["FUNDUSHIGH"]);

            if (reader["GUIDANCEPROCESSING"] != DBNull.Value)
                entity.Guidanceprocessing = reader["GUIDANCEPROCESSING"].ToString();

            if (reader["HEMACHROME"] != DBNull.Value)
                entity.Hemachrome = reader["HEMACHROME"].ToString();

            if (reader["LINKUP"] != DBNull.Value)
                entity.Linkup = reader["LINKUP"].ToString();

            if (reader["OUTPATIENTID"] != DBNull.Value)
                entity.Outpatientid = reader["OUTPATIENTID"].ToString();

            // PREGNANTWEEK is kept as text, not converted to a number.
            if (reader["PREGNANTWEEK"] != DBNull.Value)
                entity.Pregnantweek = reader["PREGNANTWEEK"].ToString();

            if (reader["PRESSENTATION"] != DBNull.Value)
                entity.Pressentation = reader["PRESSENTATION"].ToString();

            if (reader["PRINTTYPE"] != DBNull.Value)
                entity.Printtype = Convert.ToInt32(reader["PRINTTYPE"]);

            if (reader["REPEATERID"] != DBNull.Value)
                entity.Repeaterid = Convert.ToInt32(reader["REPEATERID"]);

            if (reader["SUBJECTIVESYMPTON"] != DBNull.Value)
                entity.Subjectivesympton = reader["SUBJECTIVESYMPTON"].ToString();

            if (reader["URINEPROTEIN"] != DBNull.Value)
                entity.Urineprotein = reader["URINEPROTEIN"].ToString();

            // WEIGHT is the only column converted to double.
            if (reader["WEIGHT"] != DBNull.Value)
                entity.Weight = Convert.ToDouble(reader["WEIGHT"]);

            // The optional callback runs after the standard columns are set, so it can read
            // further columns from the same row or overwrite a property.
            if (action != null)
                action(reader, entity);

            // AcceptChange is called last, after the callback, so any assignments the callback
            // makes come before it as well.
            entity.AcceptChange();

            return entity;
        }

        #endregion


        #region - Insert -

        /// <summary>
        /// Inserts one record from every entity property, including both key columns, which the
        /// caller must have filled. Returns whatever data.ExecuteNonQuery returns.
        /// </summary>
        public int Insert(TPregnantrepeatrecordData entity)
        {
            try
            {
                // The column list and the VALUES list are in the same order and each @name has a
                // matching parameter below; adding a column means changing all three places.
                const string sqlText = "INSERT INTO T_PREGNANTREPEATRECORD (ABDOMINALROUND,BLOODPRESSURE,CHECKUPDATE,DIAGNOSEID,DIRECTION,DOCTOR,EDEMA,FETALHEARTRATE,FUNDUSHIGH,GUIDANCEPROCESSING,HEMACHROME,LINKUP,OUTPATIENTID,PREGNANTWEEK,PRESSENTATION,PRINTTYPE,REPEATERID,SUBJECTIVESYMPTON,URINEPROTEIN,WEIGHT) VALUES (@ABDOMINALROUND,@BLOODPRESSURE,@CHECKUPDATE,@DIAGNOSEID,@DIRECTION,@DOCTOR,@EDEMA,@FETALHEARTRATE,@FUNDUSHIGH,@GUIDANCEPROCESSING,@HEMACHROME,@LINKUP,@OUTPATIENTID,@PREGNANTWEEK,@PRESSENTATION,@PRINTTYPE,@REPEATERID,@SUBJECTIVESYMPTON,@URINEPROTEIN,@WEIGHT)";
                QueryParameterCollection paramsCollection = new QueryParameterCollection();
                paramsCollection.Add("@ABDOMINALROUND", entity.Abdominalround);
                paramsCollection.Add("@BLOODPRESSURE", entity.Bloodpressure);
                paramsCollection.Add("@CHECKUPDATE", entity.Checkupdate);
                paramsCollection.Add("@DIAGNOSEID", entity.Diagnoseid);
                paramsCollection.Add("@DIRECTION", entity.Direction);
                paramsCollection.Add("@DOCTOR", entity.Doctor);
                paramsCollection.Add("@EDEMA", entity.Edema);
                paramsCollection.Add("@FETALHEARTRATE", entity.Fetalheartrate);
                paramsCollection.Add("@FUNDUSHIGH", entity.Fundushigh);
                paramsCollection.Add("@GUIDANCEPROCESSING", entity.Guidanceprocessing);
                paramsCollection.Add("@HEMACHROME", entity.Hemachrome);
                paramsCollection.Add("@LINKUP", entity.Linkup);
                paramsCollection.Add("@OUTPATIENTID", entity.Outpatientid);
                paramsCollection.Add("@PREGNANTWEEK", entity.Pregnantweek);
                paramsCollection.Add("@PRESSENTATION", entity.Pressentation);
                paramsCollection.Add("@PRINTTYPE", entity.Printtype);
                paramsCollection.Add("@REPEATERID", entity.Repeaterid);
                paramsCollection.Add("@SUBJECTIVESYMPTON", entity.Subjectivesympton);
                paramsCollection.Add("@URINEPROTEIN", entity.Urineprotein);
                paramsCollection.Add("@WEIGHT", entity.Weight);
                return data.ExecuteNonQuery(sqlText, paramsCollection);
            }
            catch (Exception eInfo)
            {
                // Only the message is copied; the original exception is kept as the inner
                // exception.
                throw new LogonException(eInfo.Message, eInfo);
            }
        }


        #endregion

        #region - Update -

        /// <summary>
        /// Rewrites every non-key column of the record matched by DIAGNOSEID and REPEATERID. The
        /// key columns appear only in the WHERE clause, so changing them on the entity points the
        /// update at a different record instead of renaming it; if no record matches, nothing is
        /// changed.
        /// </summary>
        public int Update(TPregnantrepeatrecordData entity)
        {
            try
            {
                const string sqlText = " UPDATE T_PREGNANTREPEATRECORD SET ABDOMINALROUND=@ABDOMINALROUND,BLOODPRESSURE=@BLOODPRESSURE,CHECKUPDATE=@CHECKUPDATE,DIRECTION=@DIRECTION,DOCTOR=@DOCTOR,EDEMA=@EDEMA,FETALHEARTRATE=@FETALHEARTRATE,FUNDUSHIGH=@FUNDUSHIGH,GUIDANCEPROCESSING=@GUIDANCEPROCESSING,HEMACHROME=@HEMACHROME,LINKUP=@LINKUP,OUTPATIENTID=@OUTPATIENTID,PREGNANTWEEK=@PREGNANTWEEK,PRESSENTATION=@PRESSENTATION,PRINTTYPE=@PRINTTYPE,SUBJECTIVESYMPTON=@SUBJECTIVESYMPTON,URINEPROTEIN=@URINEPROTEIN,WEIGHT=@WEIGHT WHERE DIAGNOSEID=@DIAGNOSEID AND REPEATERID=@REPEATERID";
                QueryParameterCollection paramsCollection = new QueryParameterCollection();
                paramsCollection.Add("@ABDOMINALROUND", entity.Abdominalround);
                paramsCollection.Add("@BLOODPRESSURE", entity.Bloodpressure);
                paramsCollection.Add("@CHECKUPDATE", entity.Checkupdate);
                paramsCollection.Add("@DIRECTION", entity.Direction);
                paramsCollection.Add("@DOCTOR", entity.Doctor);
                paramsCollection.Add("@EDEMA", entity.Edema);
                paramsCollection.Add("@FETALHEARTRATE", entity.Fetalheartrate);
                paramsCollection.Add("@FUNDUSHIGH", entity.Fundushigh);
                paramsCollection.Add("@GUIDANCEPROCESSING", entity.Guidanceprocessing);
                paramsCollection.Add("@HEMACHROME", entity.Hemachrome);
                paramsCollection.Add("@LINKUP", entity.Linkup);
                paramsCollection.Add("@OUTPATIENTID", entity.Outpatientid);
                paramsCollection.Add("@PREGNANTWEEK", entity.Pregnantweek);
                paramsCollection.Add("@PRESSENTATION", entity.Pressentation);
                paramsCollection.Add("@PRINTTYPE", entity.Printtype);
                paramsCollection.Add("@SUBJECTIVESYMPTON", entity.Subjectivesympton);
                paramsCollection.Add("@URINEPROTEIN", entity.Urineprotein);
                paramsCollection.Add("@WEIGHT", entity.Weight);
                // The key values only select the record; they are not written.
                paramsCollection.Add("@DIAGNOSEID", entity.Diagnoseid);
                paramsCollection.Add("@REPEATERID", entity.Repeaterid);
                return data.ExecuteNonQuery(sqlText, paramsCollection);
            }
            catch (Exception eInfo)
            {
                throw new LogonException(eInfo.Message, eInfo);
            }
        }


        /// <summary>
        /// Sets PRINTTYPE to the fixed value 1 on one record and leaves every other column as it
        /// is; no other PRINTTYPE value can be written through this method.
        /// </summary>
        public int UpdatePrintType(string Diagnoseid, int Repeaterid)
        {
            try
            {
                const string sqlText = " UPDATE T_PREGNANTREPEATRECORD SET PRINTTYPE=1 WHERE DIAGNOSEID=@DIAGNOSEID AND REPEATERID=@REPEATERID";
                QueryParameterCollection paramsCollection = new QueryParameterCollection();
               
                paramsCollection.Add("@DIAGNOSEID", Diagnoseid);
                paramsCollection.Add("@REPEATERID", Repeaterid);
               
                return data.ExecuteNonQuery(sqlText, paramsCollection);
            }
            catch (Exception eInfo)
            {
                throw new LogonException(eInfo.Message, eInfo);
            }
        }



        #endregion

        #region - Delete -

        /// <summary>
        /// Removes the record with this DIAGNOSEID and REPEATERID pair.
        /// </summary>
        public int Delete(string diagnoseid, int repeaterid)
        {
            try
            {
                const string sqlText = " DELETE FROM T_PREGNANTREPEATRECORD WHERE DIAGNOSEID=@DIAGNOSEID AND REPEATERID=@REPEATERID";
                QueryParameterCollection paramsCollection = new QueryParameterCollection();
                paramsCollection.Add("@DIAGNOSEID", diagnoseid);
                paramsCollection.Add("@REPEATERID", repeaterid);
                return data.ExecuteNonQuery(sqlText, paramsCollection);
            }
            catch (Exception eInfo)
            {
                throw new LogonException(eInfo.Message, eInfo);
            }
        }

        #endregion

        #region - Const -

        /// <summary>
        /// Gives the next REPEATERID for a DIAGNOSEID as the current maximum plus one. Example:
        /// existing values 1, 2 and 3 give 4. With no records for that DIAGNOSEID, MAX is NULL, its
        /// scalar text is empty, and the method returns 1.
        /// </summary>
        public int Const(string diagnoseID)
        {
            try
            {
                const string sqlText = "select max(REPEATERID) from T_PREGNANTREPEATRECORD where DIAGNOSEID=@DIAGNOSEID";

                QueryParameterCollection paramsCollection = new QueryParameterCollection();
                paramsCollection.Add("@DIAGNOSEID", diagnoseID);

                // The empty-string test covers a DBNull result, whose ToString is empty; a null
                // reference from ExecuteScalar would throw here instead and be rethrown as
                // LogonException.
                if (this.data.ExecuteScalar(sqlText, paramsCollection).ToString() == "")
                    return 1;
                else
                    return int.Parse(this.data.ExecuteScalar(sqlText, paramsCollection).ToString()) + 1;
            }
            catch (Exception eInfo)
            {
                throw new LogonException(eInfo.Message, eInfo);
            }
        }

        #endregion

        #region - SelectAll -

        /// <summary>
        /// Every record through the default SELECT, in no set order.
        /// </summary>
        public EntityList<TPregnantrepeatrecordData> GetAll()
        {
            return this.GetAll(null, null);
        }

        /// <summary>
        /// The flag decides what context means: true makes it the ORDER BY expression for the
        /// default SELECT, false makes it a complete replacement query with no ordering.
        /// </summary>
        public EntityList<TPregnantrepeatrecordData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return this.GetAll(context, null);
            }
            else
            {
                return this.GetAll(null, context);
            }
        }

        /// <summary>
        /// 执行查询所有孕妇检测信息
        /// </summary>
        /// <returns>孕妇检测信息集合</returns>
        public EntityList<TPregnantrepeatrecordData> GetAll(string orderBy, string sqlText)
        {
            // Both arguments are optional; a null or empty one falls back to no ordering or to the
            // default twenty-column SELECT.
            try
            {
                EntityList<TPregnantrepeatrecordData> entityLit = new EntityList<TPregnantrepeatrecordData>();

                // orderBy is placed after " ORDER BY " as given, e.g. "CHECKUPDATE DESC" ends the
                // query with " ORDER BY CHECKUPDATE DESC".
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A caller's sqlText replaces the default SELECT, still gets orderBy appended, and
                // must return every column GetData reads.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ABDOMINALROUND,BLOODPRESSURE,CHECKUPDATE,DIAGNOSEID,DIRECTION,DOCTOR,EDEMA,FETALHEARTRATE,FUNDUSHIGH,GUIDANCEPROCESSING,HEMACHROME,LINKUP,OUTPATIENTID,PREGNANTWEEK,PRESSENTATION,PRINTTYPE,REPEATERID,SUBJECTIVESYMPTON,URINEPROTEIN,WEIGHT FROM T_PREGNANTREPEATRECORD" + orderBy : sqlText + orderBy;

                // The using block disposes the reader when the loop ends or a mapping throws.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        TPregnantrepeatrecordData entity = this.GetData(reader);
                        entityLit.Add(entity);
                    }
                }

                // With no matching rows the list is empty rather than null.
                return entityLit;
            }
            catch (Exception eInfo)
            {
                throw new LogonException(eInfo.Message, eInfo);
            }
        }
        #endregion

        #region - Select -

        /// <summary>
        /// Filters the default SELECT by whereClause, with no ordering.
        /// </summary>
        public EntityList<TPregnantrepeatrecordData> Get(string whereClause)
        {
            return this.Get(whereClause, null, null);
        }

        /// <summary>
        /// Same flag rule as GetAll(bool, string): true treats context as ORDER BY text, false as a
        /// replacement query.
        /// </summary>
        public EntityList<TPregnantrepeatrecordData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return this.Get(whereClause, context, null);
            }
            else
            {
                return this.Get(whereClause, null, context);
            }
        }

        /// <summary>
        /// Assembles the query as SELECT text, then WHERE, then ORDER BY, adding each piece only
        /// when it is non-empty.
        /// </summary>
        public EntityList<TPregnantrepeatrecordData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<TPregnantrepeatrecordData> entityLit = new EntityList<TPregnantrepeatrecordData>();

                // whereClause is placed after " WHERE " as given, e.g. "PRINTTYPE=1" produces the
                // default SELECT followed by " WHERE PRINTTYPE=1".
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A custom sqlText still gets the WHERE and ORDER BY pieces appended at its end,
                // so it must be text that can take them there.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ABDOMINALROUND,BLOODPRESSURE,CHECKUPDATE,DIAGNOSEID,DIRECTION,DOCTOR,EDEMA,FETALHEARTRATE,FUNDUSHIGH,GUIDANCEPROCESSING,HEMACHROME,LINKUP,OUTPATIENTID,PREGNANTWEEK,PRESSENTATION,PRINTTYPE,REPEATERID,SUBJECTIVESYMPTON,URINEPROTEIN,WEIGHT FROM T_PREGNANTREPEATRECORD" + whereClause + orderBy : sqlText + whereClause + orderBy;

                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        TPregnantrepeatrecordData entity = this.GetData(reader);
                        entityLit.Add(entity);
                    }
                }

                return entityLit;
            }
            catch (Exception eInfo)
            {
                throw new LogonException(eInfo.Message, eInfo);
            }
        }

        #endregion

        #region - SelectByPrimaryKey -

        public TPregnantrepeatrecordData GetByPrimaryKey(string diagnoseid, int repeaterid)
        {
            return this.GetByPrimaryKey(diagnoseid, repeaterid, null);
        }

        /// <summary>
        /// Returns null when no row matches; if a custom sqlText returns several rows, each
        /// replaces the previous one and the last is returned.
        /// </summary>
        public TPregnantrepeatrecordData GetByPrimaryKey(string diagnoseid, int repeaterid, string sqlText)
        {
            try
            {
                TPregnantrepeatrecordData entity = null;

                // A custom sqlText is given the same @DIAGNOSEID and @REPEATERID parameters, so it
                // should use those names.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ABDOMINALROUND,BLOODPRESSURE,CHECKUPDATE,DIAGNOSEID,DIRECTION,DOCTOR,EDEMA,FETALHEARTRATE,FUNDUSHIGH,GUIDANCEPROCESSING,HEMACHROME,LINKUP,OUTPATIENTID,PREGNANTWEEK,PRESSENTATION,PRINTTYPE,REPEATERID,SUBJECTIVESYMPTON,URINEPROTEIN,WEIGHT FROM T_PREGNANTREPEATRECORD WHERE DIAGNOSEID=@DIAGNOSEID AND REPEATERID=@REPEATERID" : sqlText;

                QueryParameterCollection paramsCollection = new QueryParameterCollection();
                paramsCollection.Add("@DIAGNOSEID", diagnoseid);
                paramsCollection.Add("@REPEATERID", repeaterid);

                using (IDataReader reader = data.ExecuteReader(sqlText, paramsCollection))
                {
                    while (reader.Read())
                    {
                        entity = this.GetData(reader);
                    }
                }

                return entity;
            }
            catch (Exception eInfo)
            {
                throw new LogonException(eInfo.Message, eInfo);
            }
        }

        #endregion

        #endregion
        #region - Fields -

        /// <summary>
        /// Set once by the constructor; every query in the class goes through it.
        /// </summary>
        private IDataAccess data;

        #endregion
    }
}
