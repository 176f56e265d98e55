/*
 * Moves rows of the DR_BIRTHPROCESSOBSERVATIONRECORD table to and from
 * DRBirthprocessobservationrecordData objects through an injected IDataAccess. Insert, Update and
 * both Delete methods send parameterized statements and return the count that ExecuteNonQuery
 * reports. The read methods either build a SELECT or take caller text, run it through the same
 * data object inside a using block, and turn each row into an entity with GetData. The overloads
 * with a bool or fewer arguments only reshape their arguments and forward to the fullest version.
 * Every method that touches the database catches any exception and rethrows it as LogonException,
 * keeping the original message and inner exception.
 */
using System;
using EntityData.His.DeliveryRoom;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;

namespace EntityDAO.His.DeliveryRoom
{
    public class DRBirthprocessobservationrecordDAO
    {
        /// <summary>
        /// Set once by the constructor and shared by every query; the constructor does not check
        /// it, so a null only shows up when a method first uses it, wrapped as LogonException.
        /// </summary>
        private IDataAccess data;

        public DRBirthprocessobservationrecordDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region 辅助方法

        /// <summary>
        /// 从一个正确定位的DR_BIRTHPROCESSOBSERVATIONRECORD IDataReader里提取数据
        /// </summary>
        private DRBirthprocessobservationrecordData GetData(IDataReader reader)
        {
            // Forwards with no extra step, so only the listed columns are copied before
            // AcceptChange.
            return GetData(reader, null);
        }

        /// <summary>
        /// Reads columns by name, not by position, so a "SELECT *" or reordered query still maps;
        /// every column read below must be present in the result set. A column holding DBNull is
        /// skipped and its property keeps whatever the new entity starts with. BIRTHPROCESSID and
        /// FETALHEART go through Convert.ToInt32, OBSERVETIME through Convert.ToDateTime, and all
        /// other columns are copied as strings.
        /// </summary>
        private DRBirthprocessobservationrecordData GetData(IDataReader reader, Action<IDataReader, DRBirthprocessobservationrecordData> action)
        {
            DRBirthprocessobservationrecordData entity = new DRBirthprocessobservationrecordData();

            if (reader["BIRTHPROCESSID"] != System.DBNull.Value)
            {
                entity.Birthprocessid = Convert.ToInt32(reader["BIRTHPROCESSID"]);
            }

            if (reader["BIRTHREGISTRATION"] != System.DBNull.Value)
            {
                entity.Birthregistration = reader["BIRTHREGISTRATION"].ToString();
            }

            if (reader["BLOODPRESSURE"] != System.DBNull.Value)
            {
                entity.Bloodpressure = reader["BLOODPRESSURE"].ToString();
            }

            if (reader["CAUL"] != System.DBNull.Value)
            {
                entity.Caul = reader["CAUL"].ToString();
            }

            if (reader["CERVICAL"] != System.DBNull.Value)
            {
                entity.Cervical = reader["CERVICAL"].ToString();
            }

            if (reader["CERVICALDILATATION"] != System.DBNull.Value)
            {
                entity.Cervicaldilatation = reader["CERVICALDILATATION"].ToString();
            }

            if (reader["CONTRACTIONINTERVAL"] != System.DBNull.Value)
            {
                entity.Contractioninterval = reader["CONTRACTIONINTERVAL"].ToString();
            }

            if (reader["CONTRACTIONSUSTAINED"] != System.DBNull.Value)
            {
                entity.Contractionsustained = reader["CONTRACTIONSUSTAINED"].ToString();
            }

            if (reader["FETALHEART"] != System.DBNull.Value)
            {
                entity.Fetalheart = Convert.ToInt32(reader["FETALHEART"]);
            }

            if (reader["FETALPOSITION"] != System.DBNull.Value)
            {
                entity.Fetalposition = reader["FETALPOSITION"].ToString();
            }

            if (reader["OBSERVETIME"] != System.DBNull.Value)
            {
                entity.Observetime = Convert.ToDateTime(reader["OBSERVETIME"]);
            }

            if (reader["PRESENTATIONHEIGHT"] != System.DBNull.Value)
            {
                entity.Presentationheight = reader["PRESENTATIONHEIGHT"].ToString();
            }

            if (reader["PRESENTATIONPART"] != System.DBNull.Value)
            {
                entity.Presentationpart = reader["PRESENTATIONPART"].ToString();
            }

            if (reader["SCRUTATOR"] != System.DBNull.Value)
            {
                entity.Scrutator = reader["SCRUTATOR"].ToString();
            }

            if (reader["TREATMENT"] != System.DBNull.Value)
            {
                entity.Treatment = reader["TREATMENT"].ToString();
            }

            if (reader["UTERINECONTRACTION"] != System.DBNull.Value)
            {
                entity.Uterinecontraction = reader["UTERINECONTRACTION"].ToString();
            }

            // The optional action runs after the standard columns are copied, so it can read extra
            // columns or override a value already set.
            if (action != null)
            {
                action(reader, entity);
            }

            // Called last so that it comes after every assignment, including any made by the
            // action.
            entity.AcceptChange();
            return entity;
        }

        #endregion

        /// <summary>
        /// BIRTHPROCESSID is written from the entity, so the caller must supply the key; a
        /// duplicate key fails in the database and surfaces as LogonException.
        /// </summary>
        public int Insert(DRBirthprocessobservationrecordData entity)
        {
            try
            {
                string cmdText = "INSERT INTO DR_BIRTHPROCESSOBSERVATIONRECORD (BIRTHPROCESSID,BIRTHREGISTRATION,BLOODPRESSURE,CAUL,CERVICAL,CERVICALDILATATION,CONTRACTIONINTERVAL,CONTRACTIONSUSTAINED,FETALHEART,FETALPOSITION,OBSERVETIME,PRESENTATIONHEIGHT,PRESENTATIONPART,SCRUTATOR,TREATMENT,UTERINECONTRACTION) VALUES (@BIRTHPROCESSID,@BIRTHREGISTRATION,@BLOODPRESSURE,@CAUL,@CERVICAL,@CERVICALDILATATION,@CONTRACTIONINTERVAL,@CONTRACTIONSUSTAINED,@FETALHEART,@FETALPOSITION,@OBSERVETIME,@PRESENTATIONHEIGHT,@PRESENTATIONPART,@SCRUTATOR,@TREATMENT,@UTERINECONTRACTION)";

                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@BIRTHPROCESSID", entity.Birthprocessid);
                parms.Add("@BIRTHREGISTRATION", entity.Birthregistration);
                parms.Add("@BLOODPRESSURE", entity.Bloodpressure);
                parms.Add("@CAUL", entity.Caul);
                parms.Add("@CERVICAL", entity.Cervical);
                parms.Add("@CERVICALDILATATION", entity.Cervicaldilatation);
                parms.Add("@CONTRACTIONINTERVAL", entity.Contractioninterval);
                parms.Add("@CONTRACTIONSUSTAINED", entity.Contractionsustained);
                parms.Add("@FETALHEART", entity.Fetalheart);
                parms.Add("@FETALPOSITION", entity.Fetalposition);
                parms.Add("@OBSERVETIME", entity.Observetime);
                parms.Add("@PRESENTATIONHEIGHT", entity.Presentationheight);
                parms.Add("@PRESENTATIONPART", entity.Presentationpart);
                parms.Add("@SCRUTATOR", entity.Scrutator);
                parms.Add("@TREATMENT", entity.Treatment);
                parms.Add("@UTERINECONTRACTION", entity.Uterinecontraction);
                return data.ExecuteNonQuery(cmdText, parms);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Overwrites every non-key column of the row whose BIRTHPROCESSID matches the entity's,
        /// including columns whose entity property was never set. A return of 0 means no row had
        /// that key.
        /// </summary>
        public int Update(DRBirthprocessobservationrecordData entity)
        {
            try
            {
                string cmdText = "UPDATE DR_BIRTHPROCESSOBSERVATIONRECORD SET BIRTHREGISTRATION=@BIRTHREGISTRATION,BLOODPRESSURE=@BLOODPRESSURE,OBSERVETIME=@OBSERVETIME,CAUL=@CAUL,CERVICAL=@CERVICAL,CERVICALDILATATION=@CERVICALDILATATION,CONTRACTIONINTERVAL=@CONTRACTIONINTERVAL,CONTRACTIONSUSTAINED=@CONTRACTIONSUSTAINED,FETALHEART=@FETALHEART,FETALPOSITION=@FETALPOSITION,PRESENTATIONHEIGHT=@PRESENTATIONHEIGHT,PRESENTATIONPART=@PRESENTATIONPART,SCRUTATOR=@SCRUTATOR,TREATMENT=@TREATMENT,UTERINECONTRACTION=@UTERINECONTRACTION WHERE BIRTHPROCESSID=@BIRTHPROCESSID";


                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@BIRTHREGISTRATION", entity.Birthregistration);
                parms.Add("@BLOODPRESSURE", entity.Bloodpressure);
                parms.Add("@CAUL", entity.Caul);
                parms.Add("@CERVICAL", entity.Cervical);
                parms.Add("@CERVICALDILATATION", entity.Cervicaldilatation);
                parms.Add("@CONTRACTIONINTERVAL", entity.Contractioninterval);
                parms.Add("@CONTRACTIONSUSTAINED", entity.Contractionsustained);
                parms.Add("@FETALHEART", entity.Fetalheart);
                parms.Add("@FETALPOSITION", entity.Fetalposition);
                parms.Add("@OBSERVETIME", entity.Observetime);
                parms.Add("@PRESENTATIONHEIGHT", entity.Presentationheight);
                parms.Add("@PRESENTATIONPART", entity.Presentationpart);
                parms.Add("@SCRUTATOR", entity.Scrutator);
                parms.Add("@TREATMENT", entity.Treatment);
                parms.Add("@UTERINECONTRACTION", entity.Uterinecontraction);

                // The key is bound last and only feeds the WHERE clause; it is never changed by
                // this statement.
                parms.Add("@BIRTHPROCESSID", entity.Birthprocessid);

                return data.ExecuteNonQuery(cmdText, parms);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Removes at most the single row with this key and returns the count reported for it.
        /// </summary>
        public int Delete(int birthprocessid)
        {
            try
            {
                string cmdText = "DELETE FROM DR_BIRTHPROCESSOBSERVATIONRECORD WHERE BIRTHPROCESSID=@BIRTHPROCESSID";

                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@BIRTHPROCESSID", birthprocessid);

                return data.ExecuteNonQuery(cmdText, parms);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Removes every observation row for the given registration, so the result can be any
        /// number from 0 upward.
        /// </summary>
        public int Delete(string BirthRegistration)
        {
            try
            {
                string cmdText = "DELETE FROM DR_BIRTHPROCESSOBSERVATIONRECORD WHERE BIRTHREGISTRATION=@BIRTHREGISTRATION";
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@BIRTHREGISTRATION", BirthRegistration);
                return data.ExecuteNonQuery(cmdText, parms);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Reads the whole table with the default column list and no ordering.
        /// </summary>
        public EntityList<DRBirthprocessobservationrecordData> GetAll()
        {
            return GetAll(null, null);
        }

        /// <summary>
        /// A true flag makes context the ORDER BY text; a false flag makes context a full
        /// replacement SELECT. For example, (true, "OBSERVETIME") sorts the default query by
        /// observation time.
        /// </summary>
        public EntityList<DRBirthprocessobservationrecordData> GetAll(bool isOrderBy, string context)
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

        /// <summary>
        /// orderBy is the text after ORDER BY, without the keyword. It is appended to the default
        /// SELECT or, when sqlText is given, to the end of that text. For example, orderBy
        /// "OBSERVETIME DESC" with no sqlText gives the default SELECT followed by " ORDER BY
        /// OBSERVETIME DESC". With nothing matched the result is an empty list, not null.
        /// </summary>
        public EntityList<DRBirthprocessobservationrecordData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<DRBirthprocessobservationrecordData> entityList = new EntityList<DRBirthprocessobservationrecordData>();
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : (" ORDER BY " + orderBy);


                // A caller's sqlText is run as given apart from the appended ordering, so it must
                // return every column GetData reads.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT BIRTHPROCESSID,BIRTHREGISTRATION,BLOODPRESSURE,CAUL,CERVICAL,CERVICALDILATATION,CONTRACTIONINTERVAL,CONTRACTIONSUSTAINED,FETALHEART,FETALPOSITION,OBSERVETIME,PRESENTATIONHEIGHT,PRESENTATIONPART,SCRUTATOR,TREATMENT,UTERINECONTRACTION FROM DR_BIRTHPROCESSOBSERVATIONRECORD" + orderBy : sqlText + orderBy;

                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        DRBirthprocessobservationrecordData entity = GetData(reader);
                        entityList.Add(entity);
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
        /// Filters the default SELECT with whereClause and applies no ordering.
        /// </summary>
        public EntityList<DRBirthprocessobservationrecordData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// Same routing as the bool overload of GetAll: context becomes the ORDER BY text when the
        /// flag is true, otherwise the base SELECT text.
        /// </summary>
        public EntityList<DRBirthprocessobservationrecordData> Get(string whereClause, bool isOrderBy, string context)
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
        /// whereClause is the condition without the WHERE keyword and is joined into the statement
        /// as text, not bound as a parameter, so it must already be complete SQL. The pieces are
        /// joined in the order base SELECT, " WHERE ...", " ORDER BY ...". For example, whereClause
        /// "FETALHEART &gt; 160" with orderBy "OBSERVETIME" gives the default SELECT followed by "
        /// WHERE FETALHEART &gt; 160 ORDER BY OBSERVETIME". A custom sqlText must therefore not
        /// carry its own WHERE when whereClause is also given.
        /// </summary>
        public EntityList<DRBirthprocessobservationrecordData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<DRBirthprocessobservationrecordData> entityList = new EntityList<DRBirthprocessobservationrecordData>();
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : (" WHERE " + whereClause);
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : (" ORDER BY " + orderBy);

                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT BIRTHPROCESSID,BIRTHREGISTRATION,BLOODPRESSURE,CAUL,CERVICAL,CERVICALDILATATION,CONTRACTIONINTERVAL,CONTRACTIONSUSTAINED,FETALHEART,FETALPOSITION,OBSERVETIME,PRESENTATIONHEIGHT,PRESENTATIONPART,SCRUTATOR,TREATMENT,UTERINECONTRACTION FROM DR_BIRTHPROCESSOBSERVATIONRECORD" + whereClause + orderBy : sqlText + whereClause + orderBy;

                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        DRBirthprocessobservationrecordData entity = GetData(reader);
                        entityList.Add(entity);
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
        /// Unlike Get, the registration is bound as a parameter. The query selects all columns, and
        /// GetData picks out its own by name. The result is an empty list when the registration has
        /// no rows.
        /// </summary>
        public EntityList<DRBirthprocessobservationrecordData> GetByBirthregistration(string birthregistration)
        {
            try
            {
                EntityList<DRBirthprocessobservationrecordData> entityList = new EntityList<DRBirthprocessobservationrecordData>();

                string sqlText = "SELECT * FROM DR_BIRTHPROCESSOBSERVATIONRECORD WHERE BIRTHREGISTRATION = @Birthregistration";

                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@Birthregistration", birthregistration);

                using (IDataReader reader = data.ExecuteReader(sqlText, parms))
                {
                    while (reader.Read())
                    {
                        DRBirthprocessobservationrecordData entity = GetData(reader);
                        entityList.Add(entity);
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
        /// Uses the default single-row SELECT for the key.
        /// </summary>
        public DRBirthprocessobservationrecordData GetByPrimaryKey(int birthprocessid)
        {
            return GetByPrimaryKey(birthprocessid, null);
        }


        public DRBirthprocessobservationrecordData GetByPrimaryKey(int birthprocessid, string sqlText)
        {
            try
            {
                DRBirthprocessobservationrecordData entity = null;


                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT BIRTHPROCESSID,BIRTHREGISTRATION,BLOODPRESSURE,CAUL,CERVICAL,CERVICALDILATATION,CONTRACTIONINTERVAL,CONTRACTIONSUSTAINED,FETALHEART,FETALPOSITION,OBSERVETIME,PRESENTATIONHEIGHT,PRESENTATIONPART,SCRUTATOR,TREATMENT,UTERINECONTRACTION FROM DR_BIRTHPROCESSOBSERVATIONRECORD WHERE BIRTHPROCESSID=@BIRTHPROCESSID" : sqlText;

                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@BIRTHPROCESSID", birthprocessid);

                using (IDataReader reader = data.ExecuteReader(sqlText, parms))
                {

                    // When the query returns more than one row, each pass overwrites entity, so
                    // the last row read is the one returned.
                    while (reader.Read())
                    {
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
        /// Returns the row with the highest BIRTHPROCESSID among those for the registration,
        /// treated here as the latest. For example, if a registration has rows with ids 12, 15 and
        /// 19, the subquery yields 19 and that row comes back. It returns null when the
        /// registration has no rows, because MAX then gives NULL and the outer WHERE matches
        /// nothing.
        /// </summary>
        public DRBirthprocessobservationrecordData GetLatelyBirByBirthregistration(string birthregistration)
        {
            try
            {
                string sqlText = "";
                DRBirthprocessobservationrecordData entity = null;
                sqlText = " SELECT *  FROM DR_BIRTHPROCESSOBSERVATIONRECORD  WHERE BIRTHPROCESSID=(SELECT MAX(BIRTHPROCESSID)  FROM DR_BIRTHPROCESSOBSERVATIONRECORD  WHERE BIRTHREGISTRATION=@BIRTHREGISTRATION) ";

                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@BIRTHREGISTRATION", birthregistration);

                using (IDataReader reader = data.ExecuteReader(sqlText, parms))
                {

                    // The subquery yields a single key, so at most one row is expected here. If
                    // more did come back, the last one read would win.
                    while (reader.Read())
                    {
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
